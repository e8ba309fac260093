/*
 * Code-behind for the course detail control; the constructor only loads its markup.
 */
using Avalonia.Controls;

namespace TeacherStudio.Views;

public partial class CourseDetailView : UserControl
{
  public CourseDetailView()
  {
    InitializeComponent();
  }
}
