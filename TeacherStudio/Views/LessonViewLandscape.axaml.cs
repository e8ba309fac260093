/*
 * Landscape lesson layout control whose constructor only loads its markup.
 */
using Avalonia.Controls;

namespace TeacherStudio.Views
{
    public partial class LessonViewLandscape : UserControl
    {
        public LessonViewLandscape()
        {
            InitializeComponent();
        }
    }
}
