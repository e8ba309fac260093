using Avalonia.Controls;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views
{
    public partial class DebugView : UserControl
    {
        public DebugView()
        {
            InitializeComponent();
            SettingsViewModel _i = IoC.GetService<SettingsViewModel>();
            // Compiled bindings in the XAML expect a DebugSettingsViewModel as DataContext.
            DataContext = _i.DebugSettings;
        }
    }
}
