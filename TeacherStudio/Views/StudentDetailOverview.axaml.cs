using Avalonia.Controls;

namespace TeacherStudio.Views;

/// <summary>
/// The student's terms, newest first as the view model gives them: attendance sums, term remarks
/// and noteworthy lessons for each.
/// </summary>
public partial class StudentDetailOverview : UserControl
{
    public StudentDetailOverview()
    {
        InitializeComponent();
    }
}
