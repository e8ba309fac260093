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

    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);
        var topLevel = TopLevel.GetTopLevel(this);
        ((IoC.GetService<IAvaloniaTopLevelService>() as AvaloniaTopLevelService)!).TopLevel = topLevel;

        if (!_once)
        {
            _once = true;
            if (!global::Avalonia.Controls.Design.IsDesignMode) 
                Init();
        }
        _taskCompletionSource.TrySetResult();
    }

    private async Task Init()
    {
        var initializationService = IoC.GetService<IDataService>();
        if (initializationService != null) 
            initializationService.Initialized +=dataService_Initialized;
        
        var settingsService = IoC.GetService< ITeacherStudioSettingsService>(); 
        await  settingsService.MigrateLegacySettingsAsync();
        
        var backupService = IoC.GetService<ITeacherStudioAvaloniaService>().BackupService;
        if (settingsService.AutoBackup)
        {
            var messagingResult = await backupService.CreateBackupScheduledAsync(false, true);
        }

        var requiresUpdate = await backupService.CheckDatabaseRecoveryAsync();
        if (requiresUpdate) await backupService.UpdateDatabaseAsync();
    }

    private async void dataService_Initialized(object? sender, EventArgs e)
    {
        await _taskCompletionSource.Task;  // <=-  We have to make sure we scale _after_ OnLoaded
        
        IoC.GetService<IUiScaler>().SetScaling(this);
        IoC.GetService<IUiScaler>().SetAvatarScaling(this);
        
        if (sender is IDataService dataService)
        {
            dataService.Initialized -= dataService_Initialized;
            Content = new MainView();
        }
        
        if (IoC.GetService<ITeacherStudioSettingsService>().ProtectStartup)
        {
            var checkLoginPassword = IoC.GetService<IRequestScopeFactory>().CreateCheckLoginPassword();
            var getPassword = await checkLoginPassword.CheckPassword();
        }

        IoC.GetService<MainViewModel>().CheckForUpdateHistory();
    }
}
