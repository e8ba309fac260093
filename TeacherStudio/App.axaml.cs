/*
 * Sets up the Avalonia application: it names the app, loads its XAML, picks a language, creates
 * the main window on desktop or a splash view on single-view platforms, and hooks activation
 * events when the platform offers them. Activation is routed by kind. File paths and opened files
 * ending in csv go to the student import, and files with the backup endings go to the backup
 * service. A custom-scheme link containing resetstartuppassword can clear the start password, and
 * any other URI continues an OAuth browser login picked by a stored cause. On mobile, deactivation
 * pauses auto sync and activation resumes it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Data.Core.Plugins;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.Styling;
using Avalonia.Platform;
using Avalonia.Platform.Storage;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.Services;
using DrateTo.TeacherStudio.ViewModels;
using TeacherStudio.Converters;
using TeacherStudio.Views;

namespace TeacherStudio;

public class App : Application
{
    /// <summary>
    /// Raw startup argument that HandleInitialArgs tries once to read as an absolute URI, then
    /// clears whether or not it parsed.
    /// </summary>
    public static string? InitialArgs { get; set; }
    
    public override void Initialize()
    {
        // The app name comes from an IoC service, so the container must already be set up before
        // Initialize runs.
        Name = IoC.GetService<IApplicationInfoService>().GetAppName();
        TaskScheduler.UnobservedTaskException += TaskSchedulerOnUnobservedTaskException;
        AvaloniaXamlLoader.Load(this);
    }

    private void TaskSchedulerOnUnobservedTaskException(object? sender, UnobservedTaskExceptionEventArgs e)
    {
    }

    /// <summary>
    /// Static so the static activation handler and Reopen can bring the window forward; it stays
    /// null under a single-view lifetime, which is why both use null-conditional calls.
    /// </summary>
    private static MainWindow _mainWindow;
    public override void OnFrameworkInitializationCompleted()
    {
        // Removes the validator at index 0, which in Avalonia's default setup is the
        // DataAnnotations one; RemoveAt throws if the list is empty.
        BindingPlugins.DataValidators.RemoveAt(0);
        
        // The language is chosen before any window or view is created, so the views built below
        // start with the selected culture and flyout strings.
        InitCulture();
        
        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
        {
            _mainWindow = new MainWindow();
            desktop.MainWindow = _mainWindow;
        }
        else if (ApplicationLifetime is ISingleViewApplicationLifetime singleViewPlatform)
        {
            singleViewPlatform.MainView = new SplashView();
        }

        // The feature is optional; without it the handlers are never attached, and only
        // HandleInitialArgs and Reopen lead to window activation.
        var activatableLifetime = this.TryGetFeature<IActivatableLifetime>();
        if (activatableLifetime != null)
        {
            activatableLifetime.Activated += ActivatableApplicationLifetimeOnActivated;
            activatableLifetime.Deactivated += ActivatableApplicationLifetimeOnDeactivated;
        }

        base.OnFrameworkInitializationCompleted();
    }

    /// <summary>
    /// Replays a startup argument as a protocol activation with a null sender; for example
    /// "C:\data\class.csv" parses as a file URI and takes the file path below, while a relative
    /// "class.csv" fails to parse and is simply dropped.
    /// </summary>
    public static void HandleInitialArgs()
    {
        if (!string.IsNullOrEmpty(InitialArgs))
        {
            if (Uri.TryCreate(InitialArgs, UriKind.Absolute, out Uri uri))
            {
                ActivatableApplicationLifetimeOnActivated(null, new ProtocolActivatedEventArgs(uri));
            }

            InitialArgs = null;
        }
    }
    /// <summary>
    /// Only mobile reacts: the sleep message is sent first, then auto sync is paused, mirroring the
    /// Resume call on activation.
    /// </summary>
    private void ActivatableApplicationLifetimeOnDeactivated(object sender, ActivatedEventArgs e)
    {
        if (IoC.GetService<IPlatformService>().IsMobile)
        {
            WeakReferenceMessenger.Default.Send(new SleepMessage());
            
            IoC.GetService<IAutoSyncService>().Pause();
        }
    }
    
    /// <summary>
    /// Forces an auto sync only when the user is signed in and no sync is already running.
    /// </summary>
    private async Task StartAutoSync()
    {
        var syncState = IoC.GetService<ISyncState>();
        var autoSyncService = IoC.GetService<IAutoSyncService>();
        if (syncState.IsSignedIn && syncState.IsSyncInProgress == false)
        {
            autoSyncService.ForceAutoSync();
        }
    }

    public static async void Reopen()
    {
        _mainWindow?.Activate();
    }

    /// <summary>
    /// Static so HandleInitialArgs can call it without an App instance; it first raises the window
    /// and resumes sync on mobile, then branches on the activation kind.
    /// </summary>
    public static async void ActivatableApplicationLifetimeOnActivated(object? sender, ActivatedEventArgs e)
    {
        _mainWindow?.Activate();

        if (IoC.GetService<IPlatformService>().IsMobile)
        {
            IoC.GetService<IAutoSyncService>().Resume();
        }
        
        if (e.Kind == ActivationKind.OpenUri)
        {
            if (e is ProtocolActivatedEventArgs protocolArgs)
            {
                string uriString = protocolArgs.Uri.ToString();
                if ((OperatingSystem.IsWindows() || OperatingSystem.IsLinux()) && uriString.StartsWith("file:///"))
                {
                    var filePath = protocolArgs.Uri.LocalPath;
                    var storageFileWrapper = await IoC.GetService<IStorageService>().GetFileFromPathAsync(filePath);
                    var dispatcher = IoC.GetService<IDispatcherService>();

                    if (filePath.EndsWith("csv"))
                    {
                        // The import is queued on the dispatcher, and the return keeps the file
                        // URI from reaching the reset and login branches.
                        dispatcher.BeginInvoke(async () =>
                        {
                            await IoC.GetService<SettingsViewModel>().ImportStudentsSettings.ImportFile(storageFileWrapper);
                        }, true);
                        return;
                    }
                    else if (filePath.EndsWith("tssync") || filePath.EndsWith("teacherstudio"))
                    {
                        dispatcher.BeginInvoke(async () =>
                        {
                            await IoC.GetService<IBackupService>().LoadBackupFromFile(storageFileWrapper);
                        }, true);
                        return;
                    }
                }
                // Contains matches the text anywhere in a URI that starts with the custom scheme,
                // so the confirmation dialog is the only gate.
                if (uriString.StartsWith("teacherstudioplus") && uriString.Contains("resetstartuppassword"))
                {
                    // The link turns the start password off only when the user at hand agrees.
                    var settings = IoC.GetService<ITeacherStudioSettingsService>();
                    if (await IoC.GetService<IContentDialogService>().ShowConfirmationDialog(
                            DrateTo.TeacherStudio.Localization.Resources.LoginPassword,
                            DrateTo.TeacherStudio.Localization.Resources.ResetStartupPasswordConfirmation,
                            DrateTo.TeacherStudio.Localization.Resources.Yes,
                            DrateTo.TeacherStudio.Localization.Resources.No) == DialogResult.Primary)
                    {
                        // Both are cleared together, and only on the primary answer: protection is
                        // turned off and the stored password is emptied.
                        settings.ProtectStartup = false;
                        settings.LoginPassword2 = string.Empty;
                    }
                }
                else
                {
                    // Every other URI is treated as an OAuth redirect; nothing happens if the
                    // settings or dispatcher service is missing.
                    var settings = IoC.GetService<ITeacherStudioSettingsService>();
                    if (settings != null)
                    {
                        var dispatcher = IoC.GetService<IDispatcherService>();
                        

                        if (dispatcher != null)
                        {
                            dispatcher.BeginInvoke(async () =>
                            {
                                // The cause is read only after a fixed three-second wait, and its
                                // value at that moment decides which receiver gets the redirect
                                // URI.
                                await Task.Delay(3000);
                                // The stored number is cast to the enum; a value outside these
                                // three cases leaves the redirect unused.
                                switch ((OAuthLoginCause)settings.OAuthLoginCause)
                                {
                                    case OAuthLoginCause.Sync:
                                    {
                                        var vm = IoC.GetService<SyncSettingsViewModel>();
                                        if (vm != null)
                                        {
                                            await vm.ContinueBrowserLogin(protocolArgs.Uri);

                                        }

                                        break;
                                    }
                                    case OAuthLoginCause.Notes:
                                    {
                                        var navigationService = IoC.GetService<INavigationService>();
                                        // The redirect is forwarded only while the lesson view is
                                        // the current page, after a further second, to whatever
                                        // receiver listens for the message; otherwise it is
                                        // dropped.
                                        if (navigationService != null && navigationService.IsCurrentPage("Views.LessonView"))
                                        {
                                            await Task.Delay(1000);
                                            WeakReferenceMessenger.Default.Send(new ContinueOneNoteLoginMessage(protocolArgs.Uri));
                                        }

                                        break;
                                    }
                                    case OAuthLoginCause.Schedule:
                                    {
                                        var vm = IoC.GetService<ScheduleViewModel>();
                                        if (vm != null)
                                        {
                                            await vm.ContinueBrowserLogin(protocolArgs.Uri);

                                        }

                                        break;
                                    }
                                }
                            }, true);
                        }
                    }
                }
            }
        }
        else if (e.Kind == ActivationKind.File)
        {
            if (e is FileActivatedEventArgs fileArgs)
            {
                // Only the first file is handled; an empty file list makes First throw.
                var file = fileArgs.Files.First();
                
                // Only storage files continue; after a three-second wait they are wrapped and
                // routed by the same case-sensitive suffix rule as file URIs, but awaited here
                // rather than queued on the dispatcher.
                if (file is IStorageFile osFile)
                {
                    await Task.Delay(3000);

                    var storageFileWrapper = new AvaloniaStorageFileWrapper(osFile);
                    if (file.Name.EndsWith("csv"))
                    {
                        await IoC.GetService<SettingsViewModel>().ImportStudentsSettings.ImportFile(storageFileWrapper);
                    }
                    else if (file.Name.EndsWith("tssync") || file.Name.EndsWith("teacherstudio"))
                    {
                        await IoC.GetService<IBackupService>().LoadBackupFromFile(storageFileWrapper);
                    }

                }
            }
        }
    }
    /// <summary>
    /// A stored language wins; otherwise the system UI language is applied but saved only for de or
    /// en, so for example a French system gets fr applied again at every launch without it being
    /// stored.
    /// </summary>
    private void InitCulture()
    {
        try
        {
            var settingsService = IoC.GetService<ITeacherStudioSettingsService>();
            var cultureService = IoC.GetService<ICultureService>();
            if (!string.IsNullOrEmpty(settingsService.Language))
            {
                cultureService.SetLanguage(settingsService.Language);
            }
            else
            {
                var currentCultureInfo = System.Globalization.CultureInfo.CurrentUICulture;
                if (currentCultureInfo != null)
                {
                    cultureService.SetLanguage(currentCultureInfo.TwoLetterISOLanguageName);
                    if (currentCultureInfo.TwoLetterISOLanguageName == "de" || currentCultureInfo.TwoLetterISOLanguageName == "en")
                    {
                        settingsService.Language = currentCultureInfo.TwoLetterISOLanguageName;
                    }
                }
            }

            // These flyout resource keys are set only after the language call, so they take the
            // text for the chosen language; an exception earlier in the try block skips them
            // without any report.
            Resources["StringTextFlyoutCopyText"] = LocalizedStrings.LocalizedResourcesInstance.TextCopy;
            Resources["StringTextFlyoutCutText"] = LocalizedStrings.LocalizedResourcesInstance.TextCut;
            Resources["StringTextFlyoutPasteText"] = LocalizedStrings.LocalizedResourcesInstance.TextPaste;

        }
        catch (Exception)
        {

        }
    }
}
