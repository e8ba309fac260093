/*
 * Avalonia user control code-behind; its constructor only loads the paired markup layout.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace TeacherStudio.Views
{
    public partial class AttendanceLegendView : UserControl
    {
        public AttendanceLegendView()
        {
            InitializeComponent();
        }
    }
}
