/*
 * Avalonia user control whose constructor only loads its generated XAML layout via
 * InitializeComponent.
 */
using Avalonia.Controls;

namespace TeacherStudio.Views
{
    public partial class LessonViewPortrait : UserControl
    {
        public LessonViewPortrait()
        {
            InitializeComponent();
        }
    }
}
