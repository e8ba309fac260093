/*
 * Avalonia user control code-behind; its layout comes from the paired XAML.
 */
using Avalonia.Controls;

namespace TeacherStudio.Views
{
    public partial class AddTodoListDialogView : UserControl
    {
        public AddTodoListDialogView()
        {
            // Builds the XAML-defined content; named controls are unavailable until this runs.
            InitializeComponent();
        }
    }
}
