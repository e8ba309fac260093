/*
 * Avalonia user control whose constructor loads its paired XAML layout through
 * InitializeComponent.
 */
using Avalonia.Controls;

namespace TeacherStudio.Views
{
    public partial class CheckLoginPasswordView : UserControl
    {
        public CheckLoginPasswordView()
        {
            InitializeComponent();
        }
    }
}
