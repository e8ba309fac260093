/*
 * Loads the licensing view's markup and, outside the designer, binds the view to the licensing
 * settings of the settings view model from the service container.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views
{
    public partial class LicensingView : UserControl
    {
        public LicensingView()
        {
            this.InitializeComponent();
            
            // In design mode no data context is set.
            if(!Design.IsDesignMode)
            {
                this.DataContext = IoC.GetService<SettingsViewModel>().LicensingSettings;
            }
        }
    }
}
