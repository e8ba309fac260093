using Avalonia.Controls;

namespace TeacherStudio.Views;

/// <summary>
/// Sorting pane of the courses master-detail list over CourseSortingViewModel.
/// </summary>
public partial class CourseSortingView : UserControl
{
    public CourseSortingView()
    {
        InitializeComponent();
    }
}
