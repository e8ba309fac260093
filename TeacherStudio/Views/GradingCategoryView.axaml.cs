using Avalonia.Controls;

namespace TeacherStudio.Views;

/// <summary>
/// One category or grade of the grading tree: its indented title, description, weight and menu.
/// </summary>
public partial class GradingCategoryView : UserControl
{
    public GradingCategoryView()
    {
        InitializeComponent();
    }
}
