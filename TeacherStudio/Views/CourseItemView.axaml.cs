/*
 * Code-behind for the course item user control; it only loads its markup.
 */
using Avalonia.Controls;

namespace TeacherStudio.Views
{
    public partial class CourseItemView : UserControl
    {
        public CourseItemView()
        {
            InitializeComponent();
        }
    }
}
