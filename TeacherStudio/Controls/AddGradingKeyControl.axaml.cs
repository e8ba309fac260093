/*
 * Avalonia user control with no logic beyond loading its markup.
 */
using Avalonia.Controls;

namespace TeacherStudio.Controls
{
    public partial class AddGradingKeyControl : UserControl
    {
        public AddGradingKeyControl()
        {
            // Builds the control's content from its XAML markup.
            InitializeComponent();
        }
    }
}
