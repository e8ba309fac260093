/*
 * Resolves the contact presets view model from the service container and exposes it read-only,
 * then on iOS hides the native content text box while the presets drop-down is open and shows it
 * again when it closes.
 */
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using DrateTo.TeacherStudio.ViewModels;
using DrateTo.TeacherStudio.Models;

using System;
using Avalonia.Controls;

namespace TeacherStudio.Views;

public partial class EditContactInfoView : UserControl
{
    private ContactPresetsViewModel _contactPresets;

    public EditContactInfoView()
    {
        // Set before InitializeComponent, so anything reading ContactPresets while the XAML loads
        // gets this instance rather than null.
        _contactPresets = DrateTo.TeacherStudio.IoC.GetService<ContactPresetsViewModel>();
        InitializeComponent();
    }

    public ContactPresetsViewModel ContactPresets
    {
        get => _contactPresets;
    }

    private void PresetsComboBox_OnDropDownOpened(object sender, EventArgs e)
    {
        // Other platforms never change the text box's visibility here.
        if (OperatingSystem.IsIOS())
        {
            NativeContentTextBox.IsVisible = false;
        }
    }

    private void PresetsComboBox_OnDropDownClosed(object sender, EventArgs e)
    {
        if (OperatingSystem.IsIOS())
        {
            NativeContentTextBox.IsVisible = true;
        }
    }
}
