using Avalonia.Controls;

namespace TeacherStudio.Views;

/// <summary>
/// The courses as tiles (CourseTileView) with an add button, over the MainViewModel of the page
/// around it; with no course a hint offers to add one. Used in portrait and on phones.
/// </summary>
public partial class LegacyCoursesView : UserControl
{
    public LegacyCoursesView()
    {
        InitializeComponent();
    }
}
