using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Interactivity;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views;

/// <summary>
/// The student's general remark, or in a course the course remark. Edits are written back when
/// the box loses focus or when the page saves before switching to another student.
/// </summary>
public partial class RemarksView : UserControl
{
    public RemarksView()
    {
        InitializeComponent();
    }

    protected override void OnDataContextChanged(EventArgs e)
    {
        base.OnDataContextChanged(e);
        RemarksTextBox.Bind(TextBox.TextProperty, new Binding(DataContext is StudentInCourseViewModel
            ? nameof(StudentInCourseViewModel.CourseRemark) : nameof(StudentViewModel.Remark), BindingMode.OneWay));
    }

    public void SaveRemarksChanges()
    {
        if (DataContext is StudentInCourseViewModel inCourse && RemarksTextBox.Text is string courseRemark)
        {
            inCourse.CourseRemark = courseRemark;
        }
        else if (DataContext is StudentViewModel student && RemarksTextBox.Text is string text)
        {
            student.Remark = text;
        }
    }

    private void RemarksTextBox_OnLostFocus(object? sender, RoutedEventArgs e) => SaveRemarksChanges();
}
