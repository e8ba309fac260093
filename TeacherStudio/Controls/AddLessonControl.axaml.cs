/*
 * On iOS, hides RoomTextBox while a combo box drop-down or the event date picker is open, and
 * shows it again once that closes. On other platforms every handler here leaves visibility
 * unchanged.
 */
using System;
using Avalonia.Controls;
using Avalonia.Input;

namespace TeacherStudio.Controls;

public partial class AddLessonControl : UserControl
{
    public AddLessonControl()
    {
        InitializeComponent();
    }
    /// <summary>
    /// Only RoomTextBox is toggled. Each open handler is paired with a close handler that undoes
    /// it.
    /// </summary>
    void ShowNativeTextBoxes()
    {
        if (OperatingSystem.IsIOS())
        {
            RoomTextBox.IsVisible = true;
        }
    }
    
    void HideNativeTextBoxes()
    {
        if (OperatingSystem.IsIOS())
        {
            RoomTextBox.IsVisible = false;
        }
    }

    void ComboBox_OnDropDownOpened(object? sender, EventArgs e)
    {
        HideNativeTextBoxes();
    }

    void ComboBox_OnDropDownClosed(object? sender, EventArgs e)
    {
        ShowNativeTextBoxes();
    }
    private void EventDatePicker_OnOpened(object? sender, EventArgs e)
    {
        HideNativeTextBoxes();
    }

    private void EventDatePicker_OnClosed(object? sender, EventArgs e)
    {
        ShowNativeTextBoxes();
    }
}
