using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ViewModels;
using TeacherStudio.Services;

namespace TeacherStudio.Views;

/// <summary>
/// The settings page: the tabs of SettingsViewPortrait (options, sync, licence, remarks, about,
/// debug) over the SettingsViewModel.
/// </summary>
public partial class SettingsView : UserControl, IPage
{
    public SettingsView()
    {
        InitializeComponent();

        // The designer has no service container.
        if (Design.IsDesignMode)
        {
            return;
        }

        DataContext = IoC.GetService<SettingsViewModel>();
    }

    /// <summary>
    /// The parameter names the tab to show by its view, e.g. "Views.LicensingView"; without one,
    /// or with an unknown one, the selected tab stays.
    /// </summary>
    public Task Init(object? parameter)
    {
        if (parameter is string view && !string.IsNullOrEmpty(view))
        {
            var name = view.Substring(view.LastIndexOf('.') + 1);
            var tab = Tabs.SettingsTabControl.Items.OfType<TabItem>()
                .FirstOrDefault(item => item.Content?.GetType().Name == name);
            if (tab != null)
            {
                Tabs.SettingsTabControl.SelectedItem = tab;
            }
        }

        return Task.CompletedTask;
    }

    public Task Reinit()
    {
        return Task.CompletedTask;
    }
}
