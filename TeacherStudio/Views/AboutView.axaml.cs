/*
 * Shows the about page: the constructor sets the settings' about section as DataContext, OnLoaded
 * then fetches its markdown asynchronously into the scroll viewer, and tapping the title
 * repeatedly opens a message box listing the database, local folder and temporary folder paths.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using DrateTo.ServiceInterfaces;

using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ServiceInterfaces;

using DrateTo.TeacherStudio.ViewModels;

using Markdown.Avalonia;

using System;
using System.Diagnostics.CodeAnalysis;

using System.Text;
using System.Threading.Tasks;

namespace TeacherStudio.Views;

public partial class AboutView : UserControl
{
    /// <summary>
    /// Title tap count, only ever incremented, so from the sixth tap onward every tap shows the
    /// path dialog.
    /// </summary>
    private int _taps;
    public AboutView()
    {
        InitializeComponent();

        // Must be set before OnLoaded, because LoadMarkdown reaches the view model through About,
        // which reads DataContext.
        this.DataContext = IoC.GetService<SettingsViewModel>().AboutSettings;
    }

    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);
        LoadMarkdown();

    }

    private async Task LoadMarkdown()
    {
        var markdown = await About.GetAllMarkdown();

        MarkdownScrollViewer.Markdown = markdown;
    }

    /// <summary>
    /// Null if DataContext is later replaced by anything other than an AboutSettingsViewModel.
    /// </summary>
    AboutSettingsViewModel About => DataContext as AboutSettingsViewModel;

    private async void Page_OnTitleTapped(object sender, EventArgs e)
    {
        _taps++;
        if (_taps > 5)
        {
            var data = IoC.GetService<IDataService>();
            var storage = IoC.GetService<IStorageService>();
            var text = new StringBuilder();
            text.AppendLine($"DBPath: {data.DBPath}");
            text.AppendLine($"LocalFolderPath: {storage.GetLocalFolderPath()}");
            text.AppendLine($"TempFolderPath: {storage.GetTemporaryFolderPath()}");
            await IoC.GetService<IMessageBoxService>().ShowAsync(text.ToString(), "Info");

        }
    }
}
