/*
 * Avalonia view whose controls take their bindings from the debug settings of the settings view
 * model.
 */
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
            // Assigned after InitializeComponent, so the loaded XAML's bindings resolve against
            // this debug settings object.
            DataContext = IoC.GetService<SettingsViewModel>().DebugSettings;
        }
    }
}
