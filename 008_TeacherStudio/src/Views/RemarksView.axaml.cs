using Avalonia.Controls;
using Avalonia.Interactivity;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views;

/// <summary>
/// The student's general remark. Edits are written back when the box loses focus or when the
/// page saves before switching to another student.
/// </summary>
public partial class RemarksView : UserControl
{
    public RemarksView()
    {
        InitializeComponent();
    }

    public void SaveRemarksChanges()
    {
        if (DataContext is StudentViewModel student && RemarksTextBox.Text is string text)
        {
            student.Remark = text;
        }
    }

    private void RemarksTextBox_OnLostFocus(object? sender, RoutedEventArgs e) => SaveRemarksChanges();
}
