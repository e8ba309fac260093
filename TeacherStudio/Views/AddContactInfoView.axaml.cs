/*
 * Code-behind for a control exposing contact presets from IoC that, on iOS only, hides
 * NativeContentTextBox while the presets drop-down is open.
 */
using System;
using Avalonia.Controls;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views;

public partial class AddContactInfoView : UserControl
{
    public AddContactInfoView()
    {
        InitializeComponent();
    }
    
    /// <summary>
    /// Evaluated on every read, so each access asks IoC again rather than keeping a reference.
    /// </summary>
    public ContactPresetsViewModel ContactPresets => IoC.GetService<ContactPresetsViewModel>();
    
    private void PresetsComboBox_OnDropDownOpened(object? sender, EventArgs e)
    {
        // The closed handler applies the same iOS check, so visibility is restored on exactly the
        // platform where it was hidden.
        if (OperatingSystem.IsIOS())
        {
            NativeContentTextBox.IsVisible = false;
        }
    }

    private void PresetsComboBox_OnDropDownClosed(object? sender, EventArgs e)
    {
        if (OperatingSystem.IsIOS())
        {
            NativeContentTextBox.IsVisible = true;
        }
    }
}
