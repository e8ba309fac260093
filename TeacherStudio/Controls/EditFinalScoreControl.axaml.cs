/*
 * Avalonia user control whose constructor loads the control's layout from its markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using TeacherStudio.Converters;

namespace TeacherStudio.Controls
{
    public partial class EditFinalScoreControl : UserControl
    {
        public EditFinalScoreControl()
        {
            InitializeComponent();
        }
    }
}
