using System;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using TeacherStudio.Services;

namespace TeacherStudio.Views;

public partial class SplashView : UserControl
{
    private bool _once;
    private TaskCompletionSource _taskCompletionSource = new();

    public SplashView()
    {
        InitializeComponent();
    }

    protected override async void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);
        var topLevel = TopLevel.GetTopLevel(this);
        ((IoC.GetService<IAvaloniaTopLevelService>() as AvaloniaTopLevelService)!).TopLevel = topLevel;

        // OnLoaded runs again whenever the view is reattached, but the backup and connection setup
        // must happen only once.
        if (!_once)
        {
            _once = true;
            if (!global::Avalonia.Controls.Design.IsDesignMode)
            {
                var initTask = Init();
                // Set before awaiting Init so the Initialized handler, which waits on this task,
                // can run while Init is still in progress; the top level is already assigned by
                // now.
                _taskCompletionSource.TrySetResult();
                await initTask;
            }
        }
        // Also releases waiters on later loads and in design mode; TrySetResult does nothing once
        // the task is complete.
        _taskCompletionSource.TrySetResult();
    }

    private async Task Init()
    {
        var dataService = IoC.GetService<IDataService>();
        if (dataService != null) 
            dataService.Initialized +=dataService_Initialized;

        // The settings Id is the key the stored passwords are encrypted with; the first start makes it.
        var settingsService = IoC.GetService<ITeacherStudioSettingsService>();
        if (string.IsNullOrEmpty(settingsService.Id))
            settingsService.Id = Guid.NewGuid().ToString();
        
        // The daily or after-update backup of the database file runs before the file is opened;
        // opening it (or creating it from the schema) fires Initialized.
        var backupService = IoC.GetService<IBackupService>();
        await backupService.PerformDbBackupsOnInit();

        await dataService.InitConnection(backupService.BackupDbFile);
    }

    private async void dataService_Initialized(object? sender, EventArgs e)
    {
        await _taskCompletionSource.Task;  // <=-  We have to make sure we scale _after_ OnLoaded
        
        IoC.GetService<IUiScaler>().SetScaling(this);
        IoC.GetService<IUiScaler>().SetAvatarScaling(this);
        
        if (sender is IDataService dataService)
        {
            // Unsubscribing keeps the splash from swapping in a second MainView if Initialized
            // fires again.
            dataService.Initialized -= dataService_Initialized;
            Content = new MainView();
        }
        
        if (IoC.GetService<ITeacherStudioSettingsService>().ProtectStartup)
        {
            var checkLoginPassword = IoC.GetService<IRequestScopeFactory>().CreateCheckLoginPassword();
            await checkLoginPassword.CheckPassword();
        }

        IoC.GetService<MainViewModel>().CheckForUpdateHistory();
    }
}
