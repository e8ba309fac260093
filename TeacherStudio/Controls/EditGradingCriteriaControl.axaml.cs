/*
 * On iOS only, hides two text boxes while the grading-categories combo box drop-down is open and
 * shows them again once it closes.
 */
using System;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;

namespace TeacherStudio.Controls;

public partial class EditGradingCriteriaControl : UserControl
{
    public EditGradingCriteriaControl()
    {
        InitializeComponent();
    }

    private void GradingCategoriesComboBox_OnDropDownOpened(object? sender, EventArgs e)
    {
        // Other platforms leave both boxes visible throughout.
        if (OperatingSystem.IsIOS())
        {
            NativeTitleTextBox.IsVisible = false;
            NativeDescriptionTextBox.IsVisible = false;
        }
    }

    private void GradingCategoriesComboBox_OnDropDownClosed(object? sender, EventArgs e)
    {
        if (OperatingSystem.IsIOS())
        {
            // Sets visibility to true regardless of its earlier value, so boxes hidden for any
            // other reason also reappear.
            NativeTitleTextBox.IsVisible = true;
            NativeDescriptionTextBox.IsVisible = true;
        }
    }
}
