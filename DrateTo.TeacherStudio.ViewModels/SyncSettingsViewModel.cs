/*
 * Backs a settings screen for cloud sync and backups. It exposes settings-service values as
 * bindable properties and offers lazily built relay commands that pass sign-in, upload, download,
 * backup, restore and repair work on to the sync, backup, data and auto-sync services. Sync and
 * sign-in status arrive as messenger messages. Their handlers copy the shared sync state's flags
 * into _isSyncInProgress and _isSignedIn, then, through the dispatcher service, raise property
 * notifications and re-query the command guards via UpdateCommands. Most guards combine that
 * cached sync flag with whether a sync password is stored, so the cache has to be refreshed before
 * UpdateCommands runs. Upload and download progress events from the Microsoft and Google drive
 * services are turned into the formatted Progress text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Avalonia.Platform.Storage;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Licensing;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;
using ServiceInterfaces.Cloud;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Registers with WeakReferenceMessenger.Default itself in the constructor, so messages reach it
/// from construction on. The messenger holds the recipient only weakly.
/// </summary>
public class SyncSettingsViewModel : ObservableRecipient
{
    private readonly ITeacherStudioSettingsService _settingsService;
    private readonly IMicrosoftLiveService _microsoftLiveService;
    private readonly IStorageService _storageService;
    private readonly IDataService _dataService;
    private readonly IEncryptionService _encryptionService;
    private readonly IApplicationInfoService _applicationInfoService;
    private readonly IMessageBoxService _messageBoxService;
    private readonly IDispatcherService _dispatcherService;
    private readonly ITeacherAppLicenseService _licenseService;
    private readonly INavigationService _navigationService;
    private readonly IGoogleDriveService _googleDriveService;
    private readonly IPlatformService _platformService;
    private readonly IFileOpenPickerService _fileOpenPickerService;
    private readonly IFileSavePickerService _fileSavePickerService;
    private readonly IEmailService _emailService;
    private readonly IContentDialogService _contentDialogService;
    private readonly IApiContractService _apiContractService;
    private readonly IWebDavService _webDavService;
    private readonly IToastService _toastService;
    private readonly INetworkService _networkService;
    private readonly IShareFileService _shareFileService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly IFolderPickerService _folderPickerService;
    private readonly ILauncherService _launcherService;
    private readonly TokenHelper _tokenHelper;
    private readonly ITeacherStudioLicenseService _plusLicenseService;
    private readonly ICommandService _commandService;
    private readonly IAutoSyncService _autoSyncService;
    private IDispatcherTimer? _autoSyncTimer;
    private readonly ITimerService _timerService;
    private readonly IDeviceService _deviceService;
    /// <summary>
    /// Shared state that the live getters read: sync running, signed in, sign-in in progress and
    /// step text. The message handlers copy its flags into the cached fields below.
    /// </summary>
    private readonly ISyncState _syncState;
    private readonly IBackupService _backupService;
    private readonly ISyncService _syncService;
    private readonly IOauthLoginService _oauthLoginService;

    /// <summary>
    /// Filled on the first read of CloudProviders and then reused for the lifetime of this view
    /// model.
    /// </summary>
    private List<ICloudProvider>? _cloudProviders;
    private TaskCompletionSource<bool>? _backupInProgressTask;

    private readonly SemaphoreSlim _mutex = new SemaphoreSlim(1);
    /// <summary>
    /// Backing field for IsFixingDatabase. FixDatabaseCommandExecute checks it to turn a second run
    /// into a no-op while a repair is awaited.
    /// </summary>
    private bool _isFixingDatabase = false;
    /// <summary>
    /// Cached sign-in flag. The constructor seeds it from the stored refresh token, and later it is
    /// overwritten only from the sync state when an UpdateSignInStatusMessage with cause Sync
    /// arrives.
    /// </summary>
    private bool _isSignedIn;
    private bool _isSignedInChecking;
    /// <summary>
    /// Cached copy of the sync state's flag, read by the command guards and by IsAutoSyncEnabled.
    /// It changes only in the constructor and in UpdateSyncStatusMessageReceived, so guards see a
    /// new value only after that message is handled.
    /// </summary>
    private bool _isSyncInProgress;
    private bool _isAutoSyncInProgress;
    private string _syncStep;
    private CancellationTokenSource? _cancellationTokenSource;
    private bool _isCancelling;
    private string _progress;
    private string _transferStatus;

    /// <summary>
    /// Stores every dependency, subscribes TransferProgressChanged to the Microsoft and Google
    /// drive progress events, registers four message handlers and seeds the two cached flags from
    /// settings and the sync state.
    /// </summary>
    public SyncSettingsViewModel(ITeacherStudioSettingsService settingsService, IMicrosoftLiveService microsoftLiveService, IStorageService storageService, IDataService dataService,
        IEncryptionService encryptionService, IApplicationInfoService applicationInfoService, IMessageBoxService messageBoxService, IDispatcherService dispatcherService,
        ITeacherAppLicenseService licenseService, INavigationService navigationService, IGoogleDriveService googleDriveService, IPlatformService platformService,
        IFileOpenPickerService fileOpenPickerService, IFileSavePickerService fileSavePickerService, IEmailService emailService, IContentDialogService contentDialogService,
        IApiContractService apiContractService, IToastService toastService, INetworkService networkService, IShareFileService shareFileService, IFolderPickerService folderPickerService,
        ILauncherService launcherService, IRequestScopeFactory requestScopeFactory, TokenHelper tokenHelper, IWebDavService webDavService,
        ITeacherStudioLicenseService plusLicenseService, ICommandService commandService,
        IAutoSyncService autoSyncService, ITimerService timerService, IDeviceService deviceService,
        ISyncState syncState, IBackupService backupService, ISyncService syncService, IOauthLoginService oauthLoginService)
    {
        _settingsService = settingsService;

        _microsoftLiveService = microsoftLiveService;
        // Upload and download both feed one handler, so Progress shows whichever transfer reported
        // last.
        _microsoftLiveService.UploadProgressChanged += TransferProgressChanged;
        _microsoftLiveService.DownloadProgressChanged += TransferProgressChanged;

        _storageService = storageService;
        _dataService = dataService;
        _encryptionService = encryptionService;
        _applicationInfoService = applicationInfoService;
        _messageBoxService = messageBoxService;
        _dispatcherService = dispatcherService;
        _licenseService = licenseService;
        _navigationService = navigationService;
        _googleDriveService = googleDriveService;
        _googleDriveService.UploadProgressChanged += TransferProgressChanged;
        _googleDriveService.DownloadProgressChanged += TransferProgressChanged;
        _webDavService = webDavService;
        _platformService = platformService;
        _fileOpenPickerService = fileOpenPickerService;
        _fileSavePickerService = fileSavePickerService;
        _emailService = emailService;
        _contentDialogService = contentDialogService;
        _apiContractService = apiContractService;
        _toastService = toastService;
        _networkService = networkService;
        _shareFileService = shareFileService;
        _folderPickerService = folderPickerService;
        _launcherService = launcherService;
        _requestScopeFactory = requestScopeFactory;
        _tokenHelper = tokenHelper;
        _plusLicenseService = plusLicenseService;
        _commandService = commandService;
        _autoSyncService = autoSyncService;
        _timerService = timerService;
        _deviceService = deviceService;
        _syncState = syncState;
        _backupService = backupService;
        _syncService = syncService;
        _oauthLoginService = oauthLoginService;
        
        // Each lambda ignores the recipient argument r and calls an instance method on this view
        // model. The registration is keyed on this instance.
        WeakReferenceMessenger.Default.Register<PlusFeaturesChangeMessage>(this,
            (r, m) => PlusFeaturesChangeMessageReceived(m));
        WeakReferenceMessenger.Default.Register<UpdateSyncStatusMessage>(this,
            (r, m) => UpdateSyncStatusMessageReceived(m));
        WeakReferenceMessenger.Default.Register<UpdateSignInStatusMessage>(this,
            (r, m) => UpdateSignInStatusMessageReceived(m));
        WeakReferenceMessenger.Default.Register<UpdateAutoSyncMessage>(this,
            (r, m) => UpdateAutoSyncMessageReceived(m));

        // A non-empty stored refresh token counts as signed in until a Sync-cause sign-in message
        // supplies the sync state's value. A null or empty token counts as signed out.
        _isSignedIn = !string.IsNullOrEmpty(_settingsService.RefreshToken);
        _isSyncInProgress = _syncState.IsSyncInProgress;
    }

    /// <summary>
    /// Mobile platforms list and share local backups, while desktop offers a save-as picker
    /// instead.
    /// </summary>
    public bool ShowLocalBackups => _platformService.IsMobile;
    public bool ShowShareBackup => _platformService.IsMobile;
    public bool ShowSaveBackupAs => _platformService.IsDesktop;
    /// <summary>
    /// Constant false, so anything bound to it always sees the non-debug state.
    /// </summary>
    public bool IsInDebugMode => false;

    /// <summary>
    /// iOS gets its own description text; every other platform gets the general one.
    /// </summary>
    public string BackupDescription
    {
        get
        {
            if (!_platformService.IsiOs)
            {
                return Resources.BackupDescription;
            }

            return Resources.iOSBackupDescription;
        }
    }

    /// <summary>
    /// Busy flag held for the whole of FixDatabaseCommandExecute. SetProperty raises
    /// PropertyChanged only when the value actually changes.
    /// </summary>
    public bool IsFixingDatabase
    {
        get => _isFixingDatabase;
        set => SetProperty(ref _isFixingDatabase, value);
    }

    /// <summary>
    /// Any non-empty stored sync password switches the label to the change variant. The stored
    /// value is the encrypted form written by ChangeSyncPasswordCommandExecute.
    /// </summary>
    public string PasswordButtonText
    {
        get
        {
            if (!string.IsNullOrEmpty(_settingsService.SyncPassword))
            {
                return Resources.ChangeSyncPassword;
            }

            return Resources.EnterSyncPassword;
        }
    }

    /// <summary>
    /// Formatted transfer text written by TransferProgressChanged.
    /// </summary>
    public string? Progress
    {
        get => _progress;
        set => SetProperty(ref _progress, value);
    }

    public string? TransferStatus
    {
        get => _transferStatus;
        set => SetProperty(ref _transferStatus, value);
    }

    /// <summary>
    /// Clearing the flag replaces _cancellationTokenSource with a fresh source before notifying.
    /// Every change re-queries CancelCommand, because CanCancelCommand reads this flag.
    /// </summary>
    public bool IsCancelling
    {
        get => _isCancelling;
        set
        {
            if (!value)
            {
                _cancellationTokenSource = new CancellationTokenSource();
            }

            SetProperty(ref _isCancelling, value);
            CancelCommand.NotifyCanExecuteChanged();
        }
    }

    public bool IsAutoSyncInProgress
    {
        get => _isAutoSyncInProgress;
        set => SetProperty(ref _isAutoSyncInProgress, value);
    }

    /// <summary>
    /// Reads the shared sync state live, unlike the guards, which use the cached _isSyncInProgress.
    /// UpdateSyncStatusMessageReceived raises its notification.
    /// </summary>
    public bool IsSyncInProgress
    {
        get => _syncState.IsSyncInProgress;
    }
    
    /// <summary>
    /// Writes straight through to the settings service and notifies only when the value differs.
    /// </summary>
    public bool IsAutomaticDailyBackupActive
    {
        get => _settingsService.IsAutomaticDailyBackupActive;
        set
        {
            if (_settingsService.IsAutomaticDailyBackupActive != value)
            {
                _settingsService.IsAutomaticDailyBackupActive = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// Plus counts as active only when the machine is activated and the last license error code is
    /// exactly zero; any other code disables it.
    /// </summary>
    public bool IsPlusLicenseActive => _settingsService.MachineIsActivated && _settingsService.LastLicenseError == 0;

    /// <summary>
    /// Re-notified by PlusFeaturesChangeMessageReceived whenever Plus features change.
    /// </summary>
    public bool IsAutoSyncPlusFeatureActive => _settingsService.IsAutoSyncPlusFeatureActive;

    /// <summary>
    /// All five conditions must hold: a stored sync password, no sync running (cached flag), signed
    /// in (cached flag), auto sync set up, and an active Plus license. For example, an activated,
    /// signed-in machine with a password stays disabled until IsAutoSyncSetup is true, which this
    /// class sets only after a successful upload or download.
    /// </summary>
    public bool IsAutoSyncEnabled =>
        !string.IsNullOrEmpty(_settingsService.SyncPassword) && !_isSyncInProgress && _isSignedIn &&
        (_settingsService.IsAutoSyncSetup && IsPlusLicenseActive);

    /// <summary>
    /// Covers the gap before auto sync is set up: Plus is active and the user is signed in, but no
    /// upload or download has succeeded yet.
    /// </summary>
    public bool ShowAutoSyncSetupHint => IsPlusLicenseActive && IsSignedIn && !_settingsService.IsAutoSyncSetup;
    
    /// <summary>
    /// The getter also needs the sync state to report signed in. The setter compares only against
    /// the stored setting, so while signed out the getter can report false even though true is
    /// stored.
    /// </summary>
    public bool IsAutoSyncActive
    {
        get => _settingsService.IsAutoSyncActive && _syncState.IsSignedIn;
        set
        {
            if (_settingsService.IsAutoSyncActive == value)
            {
                return;
            }

            _settingsService.IsAutoSyncActive = value;
            OnPropertyChanged();

            // The auto-sync service is switched to match the stored value, and CanShowSyncUI is
            // notified afterwards.
            if (_settingsService.IsAutoSyncActive)
            {
                _autoSyncService.Activate();
            }
            else
            {
                _autoSyncService.Deactivate();
            }

            OnPropertyChanged(nameof(CanShowSyncUI));
        }
    }

    /// <summary>
    /// Fetched once from the sync service and cached in _cloudProviders, so later changes to the
    /// service's list are not seen here.
    /// </summary>
    public List<ICloudProvider> CloudProviders
    {
        get
        {
            if (_cloudProviders == null)
            {
                _cloudProviders = _syncService.GetCloudProviders();
            }

            return _cloudProviders;
        }
    }

    /// <summary>
    /// The getter asks the sync service on every read. The setter ignores null and ignores
    /// reselecting the provider already stored by id.
    /// </summary>
    public ICloudProvider SelectedCloudProvider
    {
        get => _syncService.GetSelectedCloudProvider();
        set
        {
            if (value != null && _settingsService.CloudProvider != (int) value.CloudProvider)
            {
                // This must run before the provider id is overwritten. The async handler reads
                // SelectedCloudService synchronously before its first await, so it signs out of
                // the old provider. Its own guard skips sign-out while a sync runs, and the switch
                // below happens either way.
                SignOutCommand.Execute(null);
                _settingsService.CloudProvider = (int) value.CloudProvider;
                // The old provider's refresh token and user name are cleared, so the new provider
                // starts signed out as far as settings are concerned.
                _settingsService.RefreshToken = string.Empty;
                _settingsService.CloudUserName = string.Empty;
                OnPropertyChanged();
                OnPropertyChanged(nameof(SelectedCloudServiceIsWebDav));
            }
        }
    }

    /// <summary>
    /// Null when the selected provider does not implement ICloudDriveService.
    /// </summary>
    public ICloudDriveService? SelectedCloudService
    {
        get => SelectedCloudProvider as ICloudDriveService;
    }

    /// <summary>
    /// Reads sign-in progress from the shared sync state. The setter ignores any value assigned to
    /// it.
    /// </summary>
    public bool IsSignedInChecking
    {
        get => _syncState.IsSignInProgress;
        set { }
    }

    public bool IsSignedIn
    {
        get => _isSignedIn;
    }

    /// <summary>
    /// Type test on the current provider; CanDeleteDatabaseCommand uses the same test.
    /// </summary>
    public bool SelectedCloudServiceIsWebDav
    {
        get => SelectedCloudProvider is IWebDavService;
    }

    /// <summary>
    /// Turning this on moves the stored WebDav user name and password into the in-memory settings
    /// and blanks the stored ones; turning it off moves them back and blanks the in-memory copies.
    /// For example, with a stored user "a" and an empty in-memory user, enabling leaves the stored
    /// user empty and the in-memory user "a".
    /// </summary>
    public bool DontSaveCredentials
    {
        get => _settingsService.DontSaveCredentials;
        set
        {
            if (_settingsService.DontSaveCredentials != value)
            {
                _settingsService.DontSaveCredentials = value;

                if (_settingsService.DontSaveCredentials)
                {
                    _settingsService.WebDavInMemoryUsername = _settingsService.WebDavUsername;
                    _settingsService.WebDavUsername = string.Empty;

                    _settingsService.WebDavInMemoryPassword = _settingsService.WebDavPassword;
                    _settingsService.WebDavPassword = string.Empty;
                }
                else
                {
                    _settingsService.WebDavUsername = _settingsService.WebDavInMemoryUsername;
                    _settingsService.WebDavInMemoryUsername = string.Empty;

                    _settingsService.WebDavPassword = _settingsService.WebDavInMemoryPassword;
                    _settingsService.WebDavInMemoryPassword = string.Empty;
                }

                OnPropertyChanged(nameof(DontSaveCredentials));
            }
        }
    }

    /// <summary>
    /// The desktop (macOS among it) and UWP let the user choose a different folder for automatic
    /// daily backups.
    /// </summary>
    public bool SupportsBackupFolderChange => _platformService.IsMacOs || _platformService.IsUWP || _platformService.IsDesktop;

    public bool IgnoreWebDavCertificateErrors
    {
        get => _settingsService.IgnoreWebDavCertificateErrors;
        set
        {
            if (_settingsService.IgnoreWebDavCertificateErrors != value)
            {
                _settingsService.IgnoreWebDavCertificateErrors = value;
                OnPropertyChanged(nameof(IgnoreWebDavCertificateErrors));
            }
        }
    }

    public bool DeleteLocalDataAfterUpload
    {
        get => _settingsService.DeleteLocalDataAfterUpload;
        set
        {
            if (_settingsService.DeleteLocalDataAfterUpload == value)
            {
                return;
            }

            _settingsService.DeleteLocalDataAfterUpload = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Also re-queries DeleteDatabaseCommand, whose guard reads this setting.
    /// </summary>
    public bool AllowDeleteDatabase
    {
        get => _settingsService.AllowDeleteDatabase;
        set
        {
            if (_settingsService.AllowDeleteDatabase != value)
            {
                _settingsService.AllowDeleteDatabase = value;
                OnPropertyChanged();
                DeleteDatabaseCommand.NotifyCanExecuteChanged();
            }
        }
    }

    /// <summary>
    /// Needs both platform support and a stored folder token, which
    /// ChangeAutomaticBackupFolderCommandExecute writes.
    /// </summary>
    public bool CanOpenAutomaticBackupFolder =>
        SupportsBackupFolderChange && !string.IsNullOrEmpty(_settingsService.AutomaticDailyBackupFolderToken);

    /// <summary>
    /// The getter reads the step text from the shared sync state, and
    /// UpdateSyncStatusMessageReceived notifies it.
    /// </summary>
    public string SyncStep
    {
        get => _syncState.SyncStep;
        set => SetProperty(ref _syncStep, value);
    }

    /// <summary>
    /// Empty when no cloud user name is stored. Otherwise, signed in yields the IsSignedIn resource
    /// filled with the provider's account display name and the user name, and signed out yields the
    /// IsSignedOut text.
    /// </summary>
    public string UserName
    {
        get
        {
            if (!string.IsNullOrEmpty(_settingsService.CloudUserName))
            {
                return string.Format(IsSignedIn ? string.Format(Resources.IsSignedIn, SelectedCloudService.AccountDisplayName, _settingsService.CloudUserName) : Resources.IsSignedOut);
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// Prompts for a password once sign-in has succeeded without one.
    /// </summary>
    public bool ShowSignedInPasswordMissingHint
    {
        get => IsSignedIn && string.IsNullOrEmpty(_settingsService.SyncPassword);
    }

    public bool IsPasswordEntered
    {
        get => !string.IsNullOrEmpty(_settingsService.SyncPassword);
    }

    /// <summary>
    /// Hides the sync controls while sign-in is being checked and until a sync password is stored.
    /// </summary>
    public bool CanShowSyncUI
    {
        get => !IsSignedInChecking && IsPasswordEntered;
    }

    /// <summary>
    /// Chosen in order: iOS and Android get fixed in-app text; elsewhere a picked folder name wins;
    /// with no folder picked, macOS shows a Documents path and all other platforms a Downloads
    /// path.
    /// </summary>
    public string AutomaticBackupDailySwitchText
    {
        get
        {
            if (_platformService.IsiOs || _platformService.IsAndroid)
            {
                return Resources.AutomaticBackupDailyInApp;
            }

            if (!string.IsNullOrEmpty(_settingsService.AutomaticDailyBackupFolderName))
            {
                return string.Format(Resources.AutomaticBackupDaily, _settingsService.AutomaticDailyBackupFolderName);
            }

            if (_platformService.IsMacOs)
            {
                return string.Format(Resources.AutomaticBackupDaily, "$HOME/Documents/TeacherStudio");
            }

            return string.Format(Resources.AutomaticBackupDaily, "Downloads\\TeacherStudio");
        }
    }

    /// <summary>
    /// When a folder has been picked (its name is stored), the tooltip shows its full path rather
    /// than its name; otherwise it shows a fixed default path.
    /// </summary>
    public string AutomaticBackupDailySwitchToolTipText
    {
        get
        {
            if (!string.IsNullOrEmpty(_settingsService.AutomaticDailyBackupFolderName))
            {
                return string.Format(Resources.AutomaticBackupDaily,
                    _settingsService.AutomaticDailyBackupFolderPath);
            }

            return string.Format(Resources.AutomaticBackupDaily, "TeacherStudio\\Downloads");
        }
    }

    /// <summary>
    /// Each command property builds its RelayCommand on the first read and keeps it in the field
    /// that follows. NotifyCanExecuteChanged therefore always reaches the instance the view is
    /// bound to.
    /// </summary>
    public RelayCommand ShowLicensingCommand
    {
        get
        {
            if (_showLicensingCommand == null)
            {
                _showLicensingCommand = new RelayCommand(ShowLicensingCommandExecute);
            }

            return _showLicensingCommand;
        }
    }

    private RelayCommand? _showLicensingCommand;
    
    private void ShowLicensingCommandExecute()
    {
        _navigationService.Navigate("Views.SettingsView", "Views.LicensingView", false);
    }
    
    public RelayCommand DeleteBackupsCommand
    {
        get
        {
            if (_deleteBackupsCommand == null)
            {
                _deleteBackupsCommand = new RelayCommand(DeleteBackupsCommandExecute);
            }

            return _deleteBackupsCommand;
        }
    }

    private RelayCommand? _deleteBackupsCommand;

    /// <summary>
    /// After a Yes, deletes files in the downloads folder whose names end in .tssync or
    /// .teacherstudio. Nothing happens when the storage service does not implement IDownloadFolder.
    /// </summary>
    private async void DeleteBackupsCommandExecute()
    {
        var messageBoxResult = await _messageBoxService.ShowAsync(Resources.DeleteBackupsDescription, Resources.DeleteBackups, MessagingButtons.YesNo);
        if (messageBoxResult == MessagingResult.Yes)
        {
            if (_storageService is IDownloadFolder downloadFolder)
            {
                var folder = await downloadFolder.GetDownloadsFolder(string.Empty);
                var files = await folder.GetFilesAsync("");
                foreach (var file in files)
                {
                    // Comparing the lowered name makes the check case-insensitive and
                    // culture-independent. For example, Report.TeacherStudio is deleted, while
                    // report.tssync.txt is kept.
                    if (file.Name.ToLowerInvariant().EndsWith(".tssync") ||
                        file.Name.ToLowerInvariant().EndsWith(".teacherstudio"))
                    {
                        await file.DeleteAsync();
                    }
                }
            }
        }
    }
    
    public RelayCommand OpenAutomaticBackupFolderCommand
    {
        get
        {
            if (_openAutomaticBackupFolderCommand == null)
            {
                _openAutomaticBackupFolderCommand =
                    new RelayCommand(OpenAutomaticBackupFolderCommandExecute, CanOpenAutomaticBackupFolderCommand);
            }

            return _openAutomaticBackupFolderCommand;
        }
    }

    private RelayCommand? _openAutomaticBackupFolderCommand;

    private bool CanOpenAutomaticBackupFolderCommand()
    {
        return CanOpenAutomaticBackupFolder;
    }

    private async void OpenAutomaticBackupFolderCommandExecute()
    {
        // The guard is checked again here because RelayCommand.Execute does not consult CanExecute
        // on its own.
        if (CanOpenAutomaticBackupFolderCommand())
        {
            try
            {
                // The stored token is passed as the path. A missing folder raises
                // FileNotFoundException, which is shown as an information dialog, while a null
                // result does nothing.
                var folder = await _storageService.GetFolderFromPathAsync(_settingsService.AutomaticDailyBackupFolderToken);
                if (folder != null)
                {
                    await _launcherService.LaunchFolderAsync(folder);
                }
            }
            catch (FileNotFoundException)
            {
                await _contentDialogService.ShowInformationDialog(Resources.BackupFolderNotFoundTitle, Resources.BackupFolderNotFoundMessage, "OK");
            }
        }
    }

    public RelayCommand ChangeAutomaticBackupFolderCommand
    {
        get
        {
            if (_changeAutomaticBackupFolderCommand == null)
            {
                _changeAutomaticBackupFolderCommand = new RelayCommand(ChangeAutomaticBackupFolderCommandExecute);
            }

            return _changeAutomaticBackupFolderCommand;
        }
    }

    private RelayCommand? _changeAutomaticBackupFolderCommand;

    /// <summary>
    /// A cancelled picker returns null and leaves settings unchanged. A picked folder stores its
    /// name, full path and token, then notifies the text, tooltip and open-folder state that derive
    /// from them.
    /// </summary>
    private async void ChangeAutomaticBackupFolderCommandExecute()
    {
        var folder = await _folderPickerService.OpenFolder();
        if (folder != null)
        {
            _settingsService.AutomaticDailyBackupFolderName = folder.Name;
            _settingsService.AutomaticDailyBackupFolderPath = folder.FullPath;
            _settingsService.AutomaticDailyBackupFolderToken = folder.Token;

            OnPropertyChanged(nameof(AutomaticBackupDailySwitchText));
            OnPropertyChanged(nameof(AutomaticBackupDailySwitchToolTipText));
            OnPropertyChanged(nameof(CanOpenAutomaticBackupFolder));
            OpenAutomaticBackupFolderCommand.NotifyCanExecuteChanged();
        }
    }

    public RelayCommand ChangeSyncPasswordCommand
    {
        get
        {
            if (_changeSyncPasswordCommand == null)
            {
                _changeSyncPasswordCommand = new RelayCommand(ChangeSyncPasswordCommandExecute, CanChangeSyncPassword);
            }

            return _changeSyncPasswordCommand;
        }
    }

    private RelayCommand? _changeSyncPasswordCommand;

    private bool CanChangeSyncPassword()
    {
        return !_isSyncInProgress;
    }

    /// <summary>
    /// Only a Primary dialog result stores the password, and it is stored in two forms: encrypted
    /// with the settings Id into SyncPassword and hashed into SyncPassword2. Auto sync is
    /// deactivated afterwards.
    /// </summary>
    private async void ChangeSyncPasswordCommandExecute()
    {
        var vm = _requestScopeFactory.CreateChangePassword(string.Empty);
        var result = await _contentDialogService.ShowAsync(vm, Resources.PasswordPlaceholderText, "ChangePasswordTemplate", Resources.Change, vm.ConfirmChangesCommand, Resources.Cancel, null);
        if (result == DialogResult.Primary)
        {
            _settingsService.SyncPassword = _encryptionService.Encrypt(_settingsService.Id, vm.NewPassword);
            _settingsService.SyncPassword2 = _encryptionService.GetHash(vm.NewPassword);
            _autoSyncService.Deactivate();
        }

        // These notifications and UpdateCommands also run on cancel, so the button text and the
        // password-dependent guards refresh after every outcome.
        OnPropertyChanged(nameof(PasswordButtonText));
        OnPropertyChanged(nameof(IsPasswordEntered));
        OnPropertyChanged(nameof(ShowSignedInPasswordMissingHint));
        UpdateCommands();
    }

    public RelayCommand SaveBackupCommand
    {
        get
        {
            if (_saveBackupCommand == null)
            {
                _saveBackupCommand = new RelayCommand(SaveBackupCommandExecute, CanExecuteSaveBackupCommand);
            }

            return _saveBackupCommand;
        }
    }

    private RelayCommand? _saveBackupCommand;

    /// <summary>
    /// Needs a stored sync password and no running sync (cached flag). The same guard is used by
    /// the load, save-as, anonymized, send, share and load-from commands.
    /// </summary>
    private bool CanExecuteSaveBackupCommand()
    {
        return !(string.IsNullOrEmpty(_settingsService.SyncPassword) || _isSyncInProgress);
    }

    private async void SaveBackupCommandExecute()
    {
        await _backupService.BackupDbFile(BackupReason.Manual, true);
    }

    public RelayCommand LoadBackupCommand
    {
        get
        {
            if (_loadBackupCommand == null)
            {
                _loadBackupCommand = new RelayCommand(LoadBackupCommandExecute, CanLoadBackupCommand);
            }

            return _loadBackupCommand;
        }
    }

    private RelayCommand? _loadBackupCommand;

    private bool CanLoadBackupCommand()
    {
        return !(string.IsNullOrEmpty(_settingsService.SyncPassword) || _isSyncInProgress);
    }

    /// <summary>
    /// After the restore, LastSyncDate is stamped with the current UTC time and auto sync is
    /// deactivated. Neither step depends on any result from LoadBackup.
    /// </summary>
    private async void LoadBackupCommandExecute()
    {
        await _backupService.LoadBackup();
        _settingsService.LastSyncDate = DateTime.UtcNow;
        _autoSyncService.Deactivate();
    }

    public RelayCommand FixDatabaseCommand
    {
        get
        {
            if (_fixDatabaseCommand == null)
            {
                _fixDatabaseCommand = new RelayCommand(FixDatabaseCommandExecute);
            }

            return _fixDatabaseCommand;
        }
    }

    private RelayCommand? _fixDatabaseCommand;
    
    /// <summary>
    /// The busy flag makes a second run during a repair a no-op. It stays set until the summary
    /// message box from the data service has been closed.
    /// </summary>
    private async void FixDatabaseCommandExecute()
    {
        if (IsFixingDatabase)
        {
            return;
        }
        
        IsFixingDatabase = true;
        
        var summary = await _dataService.FixDatabase();
        await _messageBoxService.ShowAsync(summary, Resources.FixDatabase);

        IsFixingDatabase = false;
    }

    public RelayCommand SaveBackupAsCommand
    {
        get
        {
            if (_saveBackupAsCommand == null)
            {
                _saveBackupAsCommand = new RelayCommand(SaveBackupAsCommandExecute, CanSaveBackupAsCommand);
            }

            return _saveBackupAsCommand;
        }
    }

    private RelayCommand? _saveBackupAsCommand;

    private bool CanSaveBackupAsCommand()
    {
        return !(string.IsNullOrEmpty(_settingsService.SyncPassword) || _isSyncInProgress);
    }

    /// <summary>
    /// This command and AnonymizeBackupCommandExecute differ only in the flag they pass to
    /// BackupSyncFileAs.
    /// </summary>
    private async void SaveBackupAsCommandExecute()
    {
        await _backupService.BackupSyncFileAs(false);
    }

    public RelayCommand SaveAnonymizedBackupToCommand
    {
        get
        {
            if (_saveAnonymizedBackupToCommand == null)
            {
                _saveAnonymizedBackupToCommand = new RelayCommand(AnonymizeBackupCommandExecute, CanSaveAnonymizedBackupToCommand);
            }

            return _saveAnonymizedBackupToCommand;
        }
    }

    private RelayCommand? _saveAnonymizedBackupToCommand;

    private bool CanSaveAnonymizedBackupToCommand()
    {
        return !(string.IsNullOrEmpty(_settingsService.SyncPassword) || _isSyncInProgress);
    }

    private async void AnonymizeBackupCommandExecute()
    {
        await _backupService.BackupSyncFileAs(true);
    }

    /// <summary>
    /// The bool command parameter is passed through unchanged to SendSyncFile, and the guard
    /// ignores it.
    /// </summary>
    public RelayCommand<bool> SendBackupCommand
    {
        get
        {
            if (_sendBackupCommand == null)
            {
                _sendBackupCommand = new RelayCommand<bool>(SendBackupCommandExecute, CanSendBackupCommand);
            }

            return _sendBackupCommand;
        }
    }

    private RelayCommand<bool>? _sendBackupCommand;

    private bool CanSendBackupCommand(bool anonymize)
    {
        return !(string.IsNullOrEmpty(_settingsService.SyncPassword) || _isSyncInProgress);
    }

    private async void SendBackupCommandExecute(bool anonymize)
    {
        await _backupService.SendSyncFile(anonymize);
    }

    /// <summary>
    /// Same shape as SendBackupCommand, but the bool goes to ShareSyncFile.
    /// </summary>
    public RelayCommand<bool> ShareBackupCommand
    {
        get
        {
            if (_shareBackupCommand == null)
            {
                _shareBackupCommand = new RelayCommand<bool>(ShareBackupCommandExecute, CanShareBackupCommand);
            }

            return _shareBackupCommand;
        }
    }

    private RelayCommand<bool>? _shareBackupCommand;

    private bool CanShareBackupCommand(bool anonymize)
    {
        return !(string.IsNullOrEmpty(_settingsService.SyncPassword) || _isSyncInProgress);
    }

    private async void ShareBackupCommandExecute(bool anonymize)
    {
        await _backupService.ShareSyncFile(anonymize);
    }

    public RelayCommand LoadBackupFromCommand
    {
        get
        {
            if (_loadBackupFromCommand == null)
            {
                _loadBackupFromCommand = new RelayCommand(LoadBackupFromCommandExecute, CanLoadBackupFromCommand);
            }

            return _loadBackupFromCommand;
        }
    }

    private RelayCommand? _loadBackupFromCommand;

    private bool CanLoadBackupFromCommand()
    {
        return !(string.IsNullOrEmpty(_settingsService.SyncPassword) || _isSyncInProgress);
    }

    /// <summary>
    /// Like LoadBackupCommandExecute, this stamps LastSyncDate and deactivates auto sync after the
    /// chosen file is loaded.
    /// </summary>
    private async void LoadBackupFromCommandExecute()
    {
        await _backupService.LoadBackupFrom();
        _settingsService.LastSyncDate = DateTime.UtcNow;
        _autoSyncService.Deactivate();
    }

    public RelayCommand DeleteDatabaseCommand
    {
        get
        {
            if (_deleteDatabaseCommand == null)
            {
                _deleteDatabaseCommand = new RelayCommand(DeleteDatabaseCommandExecute, CanDeleteDatabaseCommand);
            }

            return _deleteDatabaseCommand;
        }
    }

    private RelayCommand? _deleteDatabaseCommand;

    /// <summary>
    /// All three must hold: no running sync, a WebDav provider selected, and the
    /// AllowDeleteDatabase setting on.
    /// </summary>
    private bool CanDeleteDatabaseCommand()
    {
        return !_isSyncInProgress && SelectedCloudProvider is IWebDavService && _settingsService.AllowDeleteDatabase;
    }

    /// <summary>
    /// After a Primary confirmation, deletes the database and navigates home. It then sends
    /// SyncFinished and UpdateSchedule messages via the dispatcher service so listeners refresh
    /// their data.
    /// </summary>
    private async void DeleteDatabaseCommandExecute()
    {
        var result = await _contentDialogService.ShowConfirmationDialog(Resources.DeleteDatabase,
            Resources.DeleteDatabaseConfirmation,
            Resources.Delete,
            Resources.Cancel);
        if (result == DialogResult.Primary)
        {
            await _dataService.DeleteDatabase();
            _navigationService.NavigateTo("Views.HomeView", false);
            _dispatcherService.BeginInvoke(() =>
            {
                WeakReferenceMessenger.Default.Send(new SyncFinishedMessage());
                WeakReferenceMessenger.Default.Send(new UpdateScheduleMessage());
            });
        }
    }

    public RelayCommand SignInCommand
    {
        get
        {
            if (_signInCommand == null)
            {
                _signInCommand = new RelayCommand(SignInCommandExecute, CanSignInCommand);
            }

            return _signInCommand;
        }
    }

    private RelayCommand? _signInCommand;

    private bool CanSignInCommand()
    {
        return !_isSyncInProgress;
    }

    /// <summary>
    /// Login starts with the Sync cause. UpdateSignInStatusMessageReceived accepts only that cause,
    /// which is how this view model picks up the result.
    /// </summary>
    private async void SignInCommandExecute()
    {
        await _syncService.Login(SelectedCloudService, OAuthLoginCause.Sync);
    }

    public RelayCommand SignOutCommand
    {
        get
        {
            if (_signOutCommand == null)
            {
                _signOutCommand = new RelayCommand(SignOutCommandExecute, CanSignOutCommand);
            }

            return _signOutCommand;
        }
    }

    private RelayCommand? _signOutCommand;

    private bool CanSignOutCommand()
    {
        return !_isSyncInProgress;
    }

    /// <summary>
    /// The guard is repeated because SelectedCloudProvider's setter calls Execute directly, which
    /// bypasses CanExecute.
    /// </summary>
    private async void SignOutCommandExecute()
    {
        if (CanSignOutCommand())
        {
            await _syncService.SignOut(SelectedCloudService);
            _autoSyncService.Deactivate();
        }
    }

    public RelayCommand OpenSettingsCommand
    {
        get
        {
            if (_openSettingsCommand == null)
            {
                _openSettingsCommand = new RelayCommand(OpenSettingsCommandExecute);
            }

            return _openSettingsCommand;
        }
    }

    private RelayCommand? _openSettingsCommand;

    private void OpenSettingsCommandExecute()
    {
        _navigationService.Navigate("Views.SettingsView", "Views.SyncView", false);
    }

    public RelayCommand UploadCommand
    {
        get
        {
            if (_uploadCommand == null)
            {
                _uploadCommand = new RelayCommand(UploadCommandExecute, CanUploadCommand);
            }

            return _uploadCommand;
        }
    }

    private RelayCommand? _uploadCommand;

    /// <summary>
    /// Requires a stored sync password and no running sync (cached flag).
    /// </summary>
    private bool CanUploadCommand()
    {
        return !string.IsNullOrEmpty(_settingsService.SyncPassword) && !_isSyncInProgress;
    }

    /// <summary>
    /// Only a true result marks auto sync as set up, which hides the setup hint.
    /// </summary>
    private async void UploadCommandExecute()
    {
        if (await _syncService.Upload(SelectedCloudService, true))
        {
            _settingsService.IsAutoSyncSetup = true;
            OnPropertyChanged(nameof(ShowAutoSyncSetupHint));
        }
    }

    public RelayCommand DownloadCommand
    {
        get
        {
            if (_downloadCommand == null)
            {
                _downloadCommand = new RelayCommand(DownloadCommandExecute, CanDownloadCommand);
            }

            return _downloadCommand;
        }
    }

    private RelayCommand? _downloadCommand;

    private bool CanDownloadCommand()
    {
        return !string.IsNullOrEmpty(_settingsService.SyncPassword) && !_isSyncInProgress;
    }

    /// <summary>
    /// Same as upload: a successful download marks auto sync as set up.
    /// </summary>
    private async void DownloadCommandExecute()
    {
        if (await _syncService.Download(SelectedCloudService, true, true))
        {
            _settingsService.IsAutoSyncSetup = true;
            OnPropertyChanged(nameof(ShowAutoSyncSetupHint));
        }
    }

    public RelayCommand ManageOnlineBackupsCommand
    {
        get
        {
            if (_manageOnlineBackupsCommand == null)
            {
                _manageOnlineBackupsCommand = new RelayCommand(ManageOnlineBackupsCommandExecute, CanManageOnlineBackupsCommand);
            }

            return _manageOnlineBackupsCommand;
        }
    }

    private RelayCommand? _manageOnlineBackupsCommand;

    /// <summary>
    /// Not offered for WebDav. The check uses the provider id stored in settings rather than the
    /// selected provider object.
    /// </summary>
    private bool CanManageOnlineBackupsCommand()
    {
        return !string.IsNullOrEmpty(_settingsService.SyncPassword) && !_isSyncInProgress && _settingsService.CloudProvider != (int)EnumList.CloudStorageProvider.WebDav;
    }

    /// <summary>
    /// A new dialog view model is built on each call for the current cloud service.
    /// </summary>
    private async void ManageOnlineBackupsCommandExecute()
    {
        var vm = _requestScopeFactory.CreateManageOnlineBackups(SelectedCloudService);
        await _contentDialogService.ShowAsync(vm, Resources.ManageOnlineBackups, "ManageOnlineBackupsTemplate", Resources.Cancel, null, false);
    }

    public RelayCommand CancelCommand
    {
        get
        {
            if (_cancelCommand == null)
            {
                _cancelCommand = new RelayCommand(
                    CancelCommandExecute, CanCancelCommand);
            }

            return _cancelCommand;
        }
    }

    private RelayCommand? _cancelCommand;

    /// <summary>
    /// Blocked while a cancel is already under way or while sign-in is being checked.
    /// </summary>
    private bool CanCancelCommand()
    {
        return !IsCancelling && !IsSignedInChecking;
    }

    /// <summary>
    /// Only asks the sync service to cancel; IsCancelling is not changed here.
    /// </summary>
    private void CancelCommandExecute()
    {
        _syncService.CancelSync();
    }

    /// <summary>
    /// Resumes an OAuth browser flow from its redirect URI, using the login state and the PKCE code
    /// verifier kept in settings. The response is passed on with the Sync cause, so the resulting
    /// sign-in message is handled by this view model.
    /// </summary>
    public async Task ContinueBrowserLogin(Uri uri)
    {
        var response = SelectedCloudService.ContinueLogin(uri, _settingsService.OAuthLoginState,
            _settingsService.OAuthLoginCodeVerifier);
        await _oauthLoginService.ContinueOAuthLogin(SelectedCloudService as IOAuthService, response, OAuthLoginCause.Sync);
    }

    private void NavigatToBackupSettings()
    {
        if (!_navigationService.IsCurrentPage("Views.SettingsView"))
        {
            _navigationService.Navigate("Views.SettingsView", "Views.SyncView", false);
        }
    }

    /// <summary>
    /// Re-notifies the license-dependent properties, then deactivates auto sync when Plus is
    /// inactive or its auto-sync feature is off. In this class, auto sync is activated again only
    /// through IsAutoSyncActive's setter.
    /// </summary>
    private void PlusFeaturesChangeMessageReceived(PlusFeaturesChangeMessage message)
    {
        OnPropertyChanged(nameof(IsPlusLicenseActive));
        OnPropertyChanged(nameof(IsAutoSyncEnabled));
        OnPropertyChanged(nameof(ShowAutoSyncSetupHint));
        OnPropertyChanged(nameof(IsAutoSyncPlusFeatureActive));

        if (!IsPlusLicenseActive || !_settingsService.IsAutoSyncPlusFeatureActive)
        {
            _autoSyncService.Deactivate();
        }
    }

    /// <summary>
    /// A positive total produces the precise text: transferred size, total size and e.Progress. A
    /// total of zero or less means the size is unknown, so only the transferred size is shown. For
    /// example, 1048576 of 4194304 bytes uses SyncProgress, while 512 bytes with a total of 0 uses
    /// SyncProgressImprecise.
    /// </summary>
    private void TransferProgressChanged(object? sender, TransferProgressChangedEventArgs e)
    {
        if (e.TotalBytesToTransfer > 0)
        {
            Progress = string.Format(Resources.SyncProgress, e.BytesTransferred.ToFileSize(), e.TotalBytesToTransfer.ToFileSize(), e.Progress);
        }
        else
        {
            Progress = string.Format(Resources.SyncProgressImprecise, e.BytesTransferred.ToFileSize());
        }
    }

    /// <summary>
    /// Posts through the dispatcher service, which re-queries every command guard and refreshes the
    /// password- and sync-dependent properties. It then sends UpdateSyncSettingsCommandsMessage so
    /// other listeners can refresh their own commands.
    /// </summary>
    public void UpdateCommands()
    {
        _dispatcherService.BeginInvoke(() =>
        {
            ChangeSyncPasswordCommand.NotifyCanExecuteChanged();
            SaveBackupAsCommand.NotifyCanExecuteChanged();
            SaveBackupCommand.NotifyCanExecuteChanged();
            SaveAnonymizedBackupToCommand.NotifyCanExecuteChanged();
            LoadBackupFromCommand.NotifyCanExecuteChanged();
            LoadBackupCommand.NotifyCanExecuteChanged();
            UploadCommand.NotifyCanExecuteChanged();
            DownloadCommand.NotifyCanExecuteChanged();
            SendBackupCommand.NotifyCanExecuteChanged();
            ShareBackupCommand.NotifyCanExecuteChanged();
            SignInCommand.NotifyCanExecuteChanged();
            SignOutCommand.NotifyCanExecuteChanged();
            DeleteDatabaseCommand.NotifyCanExecuteChanged();
            DeleteBackupsCommand.NotifyCanExecuteChanged();
            CancelCommand.NotifyCanExecuteChanged();
            ManageOnlineBackupsCommand.NotifyCanExecuteChanged();
            OnPropertyChanged(nameof(IsPasswordEntered));
            OnPropertyChanged(nameof(CanShowSyncUI));
            OnPropertyChanged(nameof(IsAutoSyncEnabled));
                
            WeakReferenceMessenger.Default.Send(new UpdateSyncSettingsCommandsMessage());
        });
    }

    /// <summary>
    /// The cache is updated before anything is posted, so the guards evaluated by UpdateCommands
    /// and IsAutoSyncEnabled read the new value.
    /// </summary>
    private void UpdateSyncStatusMessageReceived(UpdateSyncStatusMessage msg)
    {
        _isSyncInProgress = _syncState.IsSyncInProgress;
        _dispatcherService.BeginInvoke(() =>
        {
            UpdateCommands();
            OnPropertyChanged(nameof(IsSyncInProgress));
            OnPropertyChanged(nameof(SyncStep));
            OnPropertyChanged(nameof(IsPasswordEntered));
            OnPropertyChanged(nameof(CanShowSyncUI));
            OnPropertyChanged(nameof(IsAutoSyncEnabled));
            OnPropertyChanged(nameof(ShowAutoSyncSetupHint));
        });
    }

    /// <summary>
    /// Sign-in changes for any cause other than Sync are ignored, so this screen's cached signed-in
    /// flag moves only with sync logins.
    /// </summary>
    private void UpdateSignInStatusMessageReceived(UpdateSignInStatusMessage msg)
    {
        if (msg.Cause != OAuthLoginCause.Sync)
        {
            return;
        }
        
        _isSignedIn = _syncState.IsSignedIn;
        _dispatcherService.BeginInvoke(() =>
        {
            OnPropertyChanged(nameof(IsSignedInChecking));
            OnPropertyChanged(nameof(IsSignedIn));
            OnPropertyChanged(nameof(UserName));
            UpdateCommands();
            OnPropertyChanged(nameof(ShowSignedInPasswordMissingHint));
            OnPropertyChanged(nameof(IsAutoSyncEnabled));
            OnPropertyChanged(nameof(ShowAutoSyncSetupHint));
            UpdateCommands();
        });
    }

    /// <summary>
    /// Only notifies: IsAutoSyncActive reads settings and the sync state on every get, so no cached
    /// field needs updating.
    /// </summary>
    private void UpdateAutoSyncMessageReceived(UpdateAutoSyncMessage m)
    {
        OnPropertyChanged(nameof(IsAutoSyncActive));
        OnPropertyChanged(nameof(ShowAutoSyncSetupHint));
    }
}
