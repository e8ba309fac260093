/*
 * Rebuilds a round add button in the contact-info card header whenever the data context changes,
 * taking its icon from the application's "AddIcon" resource and its menu from the student detail
 * view model's contact-info menu items.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.VisualTree;

using System;
using System.Diagnostics.CodeAnalysis;

using DrateTo.CrossPlatform;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ViewModels;

using TeacherStudio.Controls;
using TeacherStudio.Services;
using TeacherStudio.Extensions;


namespace TeacherStudio.Views;

public partial class StudentDetailContactInfoView : UserControl
{
    /// <summary>
    /// Last button put in the card header; it is never reset to null after the header is cleared.
    /// </summary>
    private IconButton? _addContactInfoButton;

    public StudentDetailContactInfoView()
    {
        InitializeComponent();
    }

    protected override void OnDataContextChanged(EventArgs e)
    {
        base.OnDataContextChanged(e);

        // Rebuilding here binds the button's menu to the new context's items.
        RecreateAddContactInfoButton();
    }

    private StudentDetailViewModel? StudentDetail
        => DataContext as StudentDetailViewModel;

    void RecreateAddContactInfoButton()
    {
        if (_addContactInfoButton is not null)
        {
            // Clearing first means a context that is not a student detail leaves the header empty.
            ContactInfoCardControl.HeaderContent = null;
        }

        if (StudentDetail is null)
        {
            return;
        }

        // If the resource is missing, no new button is added.
        if (Application.Current!.TryGetResource("AddIcon", Avalonia.Styling.ThemeVariant.Default, out var resource))
        {
            _addContactInfoButton = new IconButton()
            {
                Icon = (string)resource!,
                HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Right,
            };
            _addContactInfoButton.Classes.Add("Round");

            _addContactInfoButton.MenuItems = StudentDetail.ContactInfo.MenuItems;

            ContactInfoCardControl.HeaderContent = _addContactInfoButton;
        }
    }
}
