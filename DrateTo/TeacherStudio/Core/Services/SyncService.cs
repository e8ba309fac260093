/*
 * Backs up and restores the app's data through a chosen cloud provider, which is either an OAuth
 * drive service or a WebDav server. Download and Upload each wrap their work in
 * StartSync/FinishSync on the shared sync state and can show a progress dialog. Both first ensure
 * sign-in through LoadSignInState, then branch into a WebDav path or an OAuth path that refreshes
 * the access token before remote calls. Backups live in the TeacherStudio/Sync folder as .tssync
 * files. LastSyncDate in settings records the last successful transfer and drives every check for
 * a newer online copy, and one shared CancellationTokenSource links transfers to CancelSync.
 */
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ViewModels;
using DrateTo.TeacherStudio.ServiceInterfaces;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ServiceInterfaces.Cloud;

namespace TeacherStudio.Core.Services;

public class SyncService : ISyncService
{
    /// <summary>
    /// Remote folder path used by both provider kinds: the OAuth path turns it into a folder id,
    /// while the WebDav path passes it on as a path.
    /// </summary>
    private const string SyncPath = "TeacherStudio/Sync";
    private readonly ISyncState _syncState;
    private readonly ITeacherStudioSettingsService _settingsService;
    private readonly IEncryptionService _encryptionService;
    private readonly IWebDavService _webDavService;
    private readonly IMessageBoxService _messageBoxService;
    private readonly INetworkService _networkService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly IContentDialogService _contentDialogService;
    private readonly IBackupService _backupService;
    private readonly IPlatformService _platformService;
    private readonly IDataService _dataService;
    private readonly IToastService _toastService;
    private readonly IOauthLoginService _oauthLoginService;
    private readonly IMicrosoftLiveService _microsoftLiveService;
    private readonly IGoogleDriveService _googleDriveServicev2;
    private readonly IGoogleDriveServicev3 _googleDriveServicev3;
    private readonly ILogger<ISyncService> _logger;
    /// <summary>
    /// Shared by Download, Upload and CancelSync. Once cancelled it stays cancelled, so Download
    /// and Upload replace it at their start instead of failing at once.
    /// </summary>
    private CancellationTokenSource _cancellationTokenSource;
    /// <summary>
    /// Built on the first GetCloudProviders call and reused afterwards, so every call returns the
    /// same list instance.
    /// </summary>
    private List<ICloudProvider> _cloudProviders;

    public SyncService(ISyncState syncState, ITeacherStudioSettingsService settingsService, IEncryptionService encryptionService, IWebDavService webDavService, IMessageBoxService messageBoxService, TokenHelper tokenHelper, INetworkService networkService, IRequestScopeFactory requestScopeFactory, IContentDialogService contentDialogService, IBackupService backupService, IPlatformService platformService, IDataService dataService, IToastService toastService, IOauthLoginService oauthLoginService, IMicrosoftLiveService microsoftLiveService, IGoogleDriveService googleDriveServicev2, IGoogleDriveServicev3 googleDriveServicev3, ILogger<ISyncService> logger)
    {
        _syncState = syncState;
        _settingsService = settingsService;
        _encryptionService = encryptionService;
        _webDavService = webDavService;
        _messageBoxService = messageBoxService;
        _networkService = networkService;
        _requestScopeFactory = requestScopeFactory;
        _cancellationTokenSource = new CancellationTokenSource();
        _contentDialogService = contentDialogService;
        _backupService = backupService;
        _platformService = platformService;
        _dataService = dataService;
        _toastService = toastService;
        _oauthLoginService = oauthLoginService;
        _microsoftLiveService = microsoftLiveService;
        _googleDriveServicev2 = googleDriveServicev2;
        _googleDriveServicev3 = googleDriveServicev3;
        _logger = logger;
    }

    public List<ICloudProvider> GetCloudProviders()
    {
        // Holds four providers in a fixed order; the ??= assignment builds the list only when the
        // field is still null.
        return _cloudProviders ??= new List<ICloudProvider> { _microsoftLiveService, _googleDriveServicev2, _googleDriveServicev3, _webDavService };
    }

    public ICloudProvider GetSelectedCloudProvider()
    {
        // Picks the provider whose enum value, cast to int, equals the stored CloudProvider
        // setting. Single throws InvalidOperationException when no provider or more than one
        // matches, so exactly one of the four must carry the stored value.
        return GetCloudProviders().Single(cp => (int)cp.CloudProvider == _settingsService.CloudProvider);
    }

    public async Task<WebDavLoginResult> PerformSilentWebDavLogin()
    {
        var webDavServerUrl = _settingsService.WebDavServerUrl;
        // With DontSaveCredentials set, the credentials come from the in-memory settings,
        // otherwise from the persisted ones; PerformWebDavLogin writes to the same pair that is
        // read here.
        var webDavUsername = _settingsService.DontSaveCredentials ? _settingsService.WebDavInMemoryUsername : _settingsService.WebDavUsername;
        var webDavPassword = _settingsService.DontSaveCredentials ? _settingsService.WebDavInMemoryPassword : _settingsService.WebDavPassword;

        // Any missing URL, user name or password gives a failed result with an empty error text
        // and no network call; LoadSignInState then falls through to the interactive login.
        if (string.IsNullOrEmpty(webDavServerUrl) || string.IsNullOrEmpty(webDavUsername) || string.IsNullOrEmpty(webDavPassword))
        {
            return new WebDavLoginResult(false, "");
        }

        // The stored password was encrypted with the settings Id passed to Encrypt in
        // PerformWebDavLogin, so the same Id is passed here to decrypt it.
        var decryptedPassword = _encryptionService.Decrypt(_settingsService.Id, webDavPassword);
        var loginResult = await _webDavService.PerformWebDavLogin(webDavServerUrl, webDavUsername, decryptedPassword, _settingsService.IgnoreWebDavCertificateErrors);
        if(loginResult.IsSuccessfull)
            _syncState.SignInSuccessful(OAuthLoginCause.Sync);

        return loginResult;
    }

    /// <summary>
    /// Turns a WebDav login result into sign-in state and, unless silent, a message for the user.
    /// In silent mode a failure changes nothing, which lets LoadSignInState fall back to the
    /// interactive Login.
    /// </summary>
    private async Task HandleWebDavLogin(WebDavLoginResult loginResult, bool silent)
    {
        if (!loginResult.IsSuccessfull && !silent)
        {
            var message = string.Empty;
            // An error text containing 404 still marks the user as signed in and returns before
            // any message, so the caller carries on as signed in.
            if (loginResult.ErrorMessage.Contains("404")) // if not found
            {
                    _syncState.SignInSuccessful(OAuthLoginCause.Sync);
                    return;
            }
            if (loginResult.ErrorMessage.Contains("401")) // if not authorized
            {
                message = Resources.WrongPasswordMessage;
            }
            else if (loginResult.ErrorMessage.ToLowerInvariant().Contains("invalid uri"))
            {
                // The match ignores case, and the configured server URL is put into the message so
                // the user sees which address was rejected.
                message = string.Format(Resources.InvalidUrl, _settingsService.WebDavServerUrl);
            }
            else
            {
                // Any other failure shows the raw error text from the login result.
                message = loginResult.ErrorMessage;
            }
            await _messageBoxService.ShowAsync(message, Resources.SyncLoginFailed);
        }
        if (loginResult.IsSuccessfull)
        {
            _syncState.SignInSuccessful(OAuthLoginCause.Sync);
        }
    }

    /// <summary>
    /// Chooses the login route by IsOAuth: OAuth services go to the OAuth login service, and all
    /// others open the WebDav login dialog. When offline, a message is shown and nothing else
    /// happens.
    /// </summary>
    public async Task Login(ICloudDriveService cloudService, OAuthLoginCause cause)
    {
        if (!_networkService.IsNetworkAvailable())
        {
            await _messageBoxService.ShowAsync(Resources.NoInternetConnectionDescription, Resources.NoInternetConnection);
            return;
        }

        if (cloudService.IsOAuth)
        {
            await _oauthLoginService.Login(cloudService as IOAuthService, cause);
        }
        else
        {
            await PerformWebDavLogin();
        }
    }

    /// <summary>
    /// Interactive WebDav login: fills the dialog view model from settings, shows it, and saves the
    /// entered values only when the primary button closes it. Cancelling the dialog leaves settings
    /// and sign-in state unchanged.
    /// </summary>
    private async Task PerformWebDavLogin()
    {
        var webDavLogin = _requestScopeFactory.CreateWebDavLogin();
        webDavLogin.ServerUrl = _settingsService.WebDavServerUrl;
        webDavLogin.Username = _settingsService.DontSaveCredentials ? _settingsService.WebDavInMemoryUsername : _settingsService.WebDavUsername;

        // The confirm command is given to the dialog as its primary action; the LoginResult read
        // below is taken from the same view model after the dialog closes.
        var dialogResult = await _contentDialogService.ShowAsync(webDavLogin, Resources.WebDavAccount, "WebDavLoginTemplate", Resources.Login, webDavLogin.ConfirmWebDavLoginCommand, Resources.Cancel, null);

        if (dialogResult == DialogResult.Primary)
        {
            _settingsService.WebDavServerUrl = webDavLogin.ServerUrl;
            // Credentials go to either the in-memory or the persisted settings pair, matching
            // where PerformSilentWebDavLogin reads them, and the password is encrypted with the
            // settings Id before it is stored.
            if (_settingsService.DontSaveCredentials)
            {
                _settingsService.WebDavInMemoryUsername = webDavLogin.Username;
                _settingsService.WebDavInMemoryPassword = _encryptionService.Encrypt(_settingsService.Id, webDavLogin.Password);
            }
            else
            {
                _settingsService.WebDavUsername = webDavLogin.Username;
                _settingsService.WebDavPassword = _encryptionService.Encrypt(_settingsService.Id, webDavLogin.Password);
            }
            // Passed as non-silent, so a failed login shows an error message to the user.
            await HandleWebDavLogin(webDavLogin.LoginResult, false);
        }
    }

    /// <summary>
    /// Sign-in order: first a silent WebDav login or an OAuth token refresh, then the interactive
    /// Login only if still not signed in. StartSignIn and the FinishSignIn in finally always pair
    /// up, even when a step throws, and the result is the sync state's IsSignedIn after all steps.
    /// </summary>
    public async Task<bool> LoadSignInState(ICloudDriveService cloudService, OAuthLoginCause cause)
    {
        await _syncState.StartSignIn(cause);
        try
        {
            _syncState.SetSyncStep(Resources.SyncStepCheckLogin);
            var isWebDav = cloudService is IWebDavService;
            if(isWebDav)
            {
                var loginResult =  await PerformSilentWebDavLogin();
                await HandleWebDavLogin(loginResult, true);
            }
            else if (!string.IsNullOrEmpty(_settingsService.RefreshToken))
            {
                // The OAuth refresh is tried only when a refresh token is stored; without one, the
                // flow goes straight to the interactive login below.
                await _oauthLoginService.RefreshAccessToken(cloudService as IOAuthService, cause);
            }
            if (!_syncState.IsSignedIn)
            {
                // Login returns after a message when there is no network, leaving IsSignedIn
                // false, so this method then returns false.
                await Login(cloudService, cause);
            }

            return _syncState.IsSignedIn;
        }
        finally
        {
            _syncState.FinishSignIn(cause);
        }
    }

    /// <summary>
    /// Clears the refresh token, the user name and both WebDav passwords, then marks sign-out. The
    /// server URL and WebDav user names are kept, so the next login dialog is filled in.
    /// </summary>
    public async Task SignOut(ICloudDriveService cloudService)
    {
        _settingsService.RefreshToken = string.Empty;
        _settingsService.CloudUserName = string.Empty;
        _settingsService.WebDavPassword = string.Empty;
        _settingsService.WebDavInMemoryPassword = string.Empty;
        _syncState.SignOutSuccessful(OAuthLoginCause.Sync);
    }

    /// <summary>
    /// Closes whatever content dialog is open; this is how the progress dialog from
    /// ShowSyncInProgressDialog is dismissed.
    /// </summary>
    private void HideSyncInProgressDialog()
    {
       _contentDialogService.Cancel();
    }

    /// <summary>
    /// The method is async void and is called without awaiting, so the sync goes on while the
    /// dialog stays open. The dialog is shown with empty button texts and null commands, and it is
    /// closed through HideSyncInProgressDialog.
    /// </summary>
    private async void ShowSyncInProgressDialog()
    {
        var viewModel = IoC.GetService<SyncSettingsViewModel>();
        await _contentDialogService.ShowAsync(viewModel, Resources.SyncInProgressCaption, "SyncInProgressDialogTemplate", string.Empty, null, string.Empty, null, null, null, "", false);
    }

    /// <summary>
    /// Restore flow: starts the sync, shows the optional progress dialog, signs in, fetches the
    /// newest backup into a temporary file, then passes that file to the backup service for
    /// extraction. Returns true only after Extract completes, and userConfirmation is handed
    /// through to Extract.
    /// </summary>
    public async Task<bool> Download(ICloudDriveService cloudService, bool showProgressDialog, bool userConfirmation)
    {
        try
        {
            await _syncState.StartSync();
            // A source cancelled by an earlier CancelSync would make this run fail at once, so a
            // fresh one is created.
            if (_cancellationTokenSource.IsCancellationRequested)
            {
                _cancellationTokenSource = new CancellationTokenSource();
            }

            if (showProgressDialog)
            {
                ShowSyncInProgressDialog();
            }

            // When sign-in fails, false is returned; the finally still hides the dialog and
            // finishes the sync.
            var signedInSuccessful = await LoadSignInState(cloudService, OAuthLoginCause.Sync);

            if (!signedInSuccessful)
            {
                return false;
            }
                            

            var tupleResult = await PerformDownload(cloudService, showProgressDialog);

            // Item1 is the success flag and Item2 is the temporary file name produced by
            // PerformDownload.
            if (tupleResult == null || !tupleResult.Item1)
            {
                return false;
            }

            await _backupService.Extract(tupleResult.Item2, userConfirmation);
            return true;
        }
        catch (Exception ex)
        {
            _syncState.FinishSync();

            if (showProgressDialog)
            {
                HideSyncInProgressDialog();

                // Only an OperationCanceledException while the shared source is actually cancelled
                // counts as a user cancel; any other error is logged and shown together with the
                // current sync step. Errors are reported only when the progress dialog was
                // requested; otherwise false is returned without a message.
                if (ex is OperationCanceledException && _cancellationTokenSource != null && _cancellationTokenSource.IsCancellationRequested)
                {
                    await _messageBoxService.ShowAsync(string.Empty, Resources.SyncDownloadCanceledCaption);
                    return false;
                }
                _logger.LogError(ex, "Sync - Download" + _syncState.SyncStep);
                await _messageBoxService.ShowAsync(_syncState.SyncStep + " " + GetAllMessages(ex, 0), Resources.SyncDownloadFailedCaption);
            }

        }
        finally
        {
            HideSyncInProgressDialog();
            _syncState.FinishSync();
        }
        return false;
    }

    /// <summary>
    /// Downloads the newest sync file from an OAuth drive into temporary storage and returns (true,
    /// local file name) or (false, empty). WebDav services are sent to PerformWebDavDownload. Every
    /// failure returns a false tuple instead of throwing and shows a message only when
    /// showProgressDialog is set.
    /// </summary>
    private async Task<Tuple<bool, string>> PerformDownload(ICloudDriveService cloudService, bool showProgressDialog)
    {
        var isWebDav = cloudService is IWebDavService;
        if(isWebDav)
        {
            return await PerformWebDavDownload(showProgressDialog);
        }

        // A random base name from Path.GetRandomFileName with a fixed suffix, for example
        // abcd1234.xyz followed by syncdownload, so repeated downloads get distinct names in the
        // temporary folder.
        var filename = Path.GetRandomFileName() + "syncdownload";

        try
        {
            _syncState.SetSyncStep(Resources.SyncStepDetermineFolders);

            if (!_networkService.IsNetworkAvailable())
            {
                if (showProgressDialog)
                {
                    await _messageBoxService.ShowAsync(Resources.NoInternetConnectionDescription, Resources.NoInternetConnection);
                }

                return new Tuple<bool, string>(false, string.Empty);
            }

            await _oauthLoginService.RefreshAccessToken(cloudService as IOAuthService, OAuthLoginCause.Sync);

            // A null folder is reported as missing sync data and ends the download.
            var folder = await cloudService.GetFolder(SyncPath);

            if(folder == null)
            {
                if (showProgressDialog)
                {
                    await _messageBoxService.ShowAsync(Resources.SyncErrorNoDataMessage, Resources.SyncDownloadFailedCaption);
                }

                return new Tuple<bool, string>(false, string.Empty);
            }

            _syncState.SetSyncStep(Resources.SyncStepDetermineFiles);

            // Searches the folder, by its id, for the newest file with the .tssync extension and
            // the teacherstudio-sync- prefix.
            var cloudFile = await cloudService.GetNewestFile(folder.Value.GetProperty("id").ToString(), ".tssync", "teacherstudio-sync-");

            if (cloudFile == null)
            {
                if (showProgressDialog)
                {
                    await _messageBoxService.ShowAsync(Resources.SyncErrorNoDataMessage, Resources.SyncDownloadFailedCaption);
                }

                return new Tuple<bool, string>(false, string.Empty);
            }

            _syncState.SetSyncStep(Resources.SyncStepDownload);
            await cloudService.DownloadFile(StorageFolderType.Temporary, cloudFile.Id, filename, _cancellationTokenSource);
            // LastSyncDate is set in UTC only after the download finishes; later newer-file checks
            // compare remote files against it.
            _settingsService.LastSyncDate = DateTime.UtcNow;
        }
        catch (Exception ex)
        {
            if (showProgressDialog)
            {
                // A SocketException is shown as a missing internet connection instead of the raw
                // error text.
                if (ex is SocketException)
                {
                    await _messageBoxService.ShowAsync(Resources.NoInternetConnectionDescription, Resources.NoInternetConnection);
                }
                else if (ex is OperationCanceledException && _cancellationTokenSource != null && _cancellationTokenSource.IsCancellationRequested)
                {
                    await _messageBoxService.ShowAsync(string.Empty, Resources.SyncDownloadCanceledCaption);
                }
                else
                {
                    _logger.LogError(ex, "Sync - PerformDownload " + _syncState.SyncStep);
                    await _messageBoxService.ShowAsync(_syncState.SyncStep + " " + GetAllMessages(ex, 0), Resources.SyncDownloadFailedCaption);
                }
            }

            return new Tuple<bool, string>(false, string.Empty);
        }

        return new Tuple<bool, string>(true, filename);
    }

    /// <summary>
    /// Joins an exception's message with the messages of its inner exceptions, one per line, and
    /// indents each nested line by its depth minus one. Example: outer A, inner B and innermost C
    /// give A, a newline, B, a newline, one space, then C.
    /// </summary>
    public string GetAllMessages(Exception e, int level = 0)
    {
        var message = e.Message;
        var inner = e.InnerException;
        if (inner != null)
        {
            message += "\n";
            for (var i = 0; i < level; i++)
            {
                message += " ";
            }

            message += GetAllMessages(inner, level + 1);
        }

        return message;
    }

    /// <summary>
    /// WebDav counterpart of PerformDownload with the same tuple contract. It checks that the
    /// folder exists by path instead of resolving a folder id, and it refreshes no token.
    /// </summary>
    private async Task<Tuple<bool, string>> PerformWebDavDownload(bool showProgressDialog)
    {
        var filename = Path.GetRandomFileName() + "syncdownload";

        try
        {
            _syncState.SetSyncStep(Resources.SyncStepDetermineFolders);

            if (!_networkService.IsNetworkAvailable())
            {
                if (showProgressDialog)
                {
                    await _messageBoxService.ShowAsync(Resources.NoInternetConnectionDescription, Resources.NoInternetConnection);
                }

                return new Tuple<bool, string>(false, string.Empty);
            }
            // Download does not create the folder; a missing folder is reported as missing sync
            // data.
            var folderExists = await _webDavService.ExistsAsync(SyncPath);
            if (!folderExists)
            {
                if (showProgressDialog)
                {
                    await _messageBoxService.ShowAsync(Resources.SyncErrorNoDataMessage, Resources.SyncDownloadFailedCaption);
                }

                return new Tuple<bool, string>(false, string.Empty);
            }

            _syncState.SetSyncStep(Resources.SyncStepDetermineFiles);

            var cloudFile = await _webDavService.GetNewestFile(SyncPath, ".tssync", "teacherstudio-sync-");
            if (cloudFile == null)
            {
                if (showProgressDialog)
                {
                    await _messageBoxService.ShowAsync(Resources.SyncErrorNoDataMessage, Resources.SyncDownloadFailedCaption);
                }

                return new Tuple<bool, string>(false, string.Empty);
            }

            _syncState.SetSyncStep(Resources.SyncStepDownload);

            // The newest file's Id is parsed as a Uri. An Id that is not an absolute URI makes the
            // constructor throw, and the catch below reports that error.
            await _webDavService.DownloadFile(StorageFolderType.Temporary, SyncPath, new Uri(cloudFile.Id), filename, _cancellationTokenSource);
            _settingsService.LastSyncDate = DateTime.UtcNow;
        }
        catch (Exception ex)
        {
            if (showProgressDialog)
            {
                if (ex is OperationCanceledException && _cancellationTokenSource != null && _cancellationTokenSource.IsCancellationRequested)
                {
                    await _messageBoxService.ShowAsync(string.Empty, Resources.SyncDownloadCanceledCaption);
                }
                else
                {
                    _logger.LogError(ex, "Sync - PerformWebDavDownload " + _syncState.SyncStep);
                    // A 405 answer is shown as a no-access message instead of the raw exception
                    // text.
                    if (ex.Message.Contains("405")) // not allowed
                    {
                        await _messageBoxService.ShowAsync(_syncState.SyncStep + "\n\n" + Resources.WebDavNoAccess, Resources.SyncDownloadFailedCaption);
                    }
                    else
                    {
                        await _messageBoxService.ShowAsync(_syncState.SyncStep + "\n\n" + GetAllMessages(ex, 0), Resources.SyncDownloadFailedCaption);
                    }
                }
            }

            return new Tuple<bool, string>(false, string.Empty);
        }

        return new Tuple<bool, string>(true, filename);
    }

    /// <summary>
    /// Background check for a newer online backup that runs only when CheckForNewerOnlineBackup or
    /// IsAutoSyncActive is enabled. Any exception is swallowed, and StartSync/FinishSync wrap the
    /// whole check, including the early return.
    /// </summary>
    public async Task CheckForNewerOnlineBackup()
    {
        try
        {
            await _syncState.StartSync();
            if (!_settingsService.CheckForNewerOnlineBackup && !_settingsService.IsAutoSyncActive)
            {
                return;
            }
            if (_networkService.IsNetworkAvailable())
            {
                try
                {
                    var cloudService = GetSelectedCloudProvider() as ICloudDriveService;
                    
                    // The WebDav check needs a persisted WebDav password and the OAuth check needs
                    // a stored refresh token; without them the check is skipped.
                    if (cloudService is IWebDavService)
                    {
                        if (!string.IsNullOrEmpty(_settingsService.WebDavPassword))
                        {
                            await CheckForNewerOnlineBackupViaWebDav(cloudService);
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(_settingsService.RefreshToken))
                        {
                            await CheckForNewerOnlineBackupViaCloudApi(cloudService);
                        }
                    }
                }
                finally
                {
                    ;
                }
            }
        }
        catch (Exception ex)
        {
            // do nothing
        }
        finally
        {
            _syncState.FinishSync();
        }
    }

    /// <summary>
    /// Resolves the sync folder, asks the provider for the newest .tssync file that is newer than
    /// LastSyncDate, and passes the result, which may be null, to the notification step.
    /// </summary>
    private async Task CheckForNewerOnlineBackupViaCloudApi(ICloudDriveService cloudService)
    {
        await _oauthLoginService.RefreshAccessToken(cloudService as IOAuthService, OAuthLoginCause.Sync);

        // Find folder
        var folderId = await GetSyncFolderId(cloudService);

        var newestFile = await cloudService.CheckIfNewestFileIsOlderThan(folderId, ".tssync", "teacherstudio-sync-", _settingsService.LastSyncDate);
        UpdateCheckForNewerOnlineBackupNotification(cloudService, newestFile);
    }

    /// <summary>
    /// Gets the sync folder id by calling CreateFolder with the sync path and reading the id
    /// property of the returned value. Upload, GetCloudFiles and the background check all get the
    /// folder id this way.
    /// </summary>
    private static async Task<string> GetSyncFolderId(ICloudDriveService cloudService)
    {
        var syncFolder = await cloudService.CreateFolder(SyncPath);
        return syncFolder.Value.GetProperty("id").ToString();
    }

    /// <summary>
    /// Logs in silently with stored credentials and stops without a message if that fails. The
    /// folder is created if needed before looking for a file newer than LastSyncDate.
    /// </summary>
    private async Task CheckForNewerOnlineBackupViaWebDav(ICloudDriveService cloudService)
    {
        var loginResult = await PerformSilentWebDavLogin();
        if(loginResult.IsSuccessfull)
            _syncState.SignInSuccessful(OAuthLoginCause.Sync);
        else
            return;
            
        
        await _webDavService.CreateFolder(SyncPath);

        // The compared name is the teacherstudio-sync- prefix followed by today's local date as
        // eight digits in year, month, day order, then .tssync.
        var filename = $"teacherstudio-sync-{DateTime.Today.ToString("yyyyMMdd")}.tssync";
        var newestFile = await _webDavService.HasNewerFile(filename, SyncPath, _settingsService.LastSyncDate);
        if (newestFile == null) // no newer file could be found
        {
            return;
        }
        await UpdateCheckForNewerOnlineBackupNotification(cloudService, newestFile);
    }



    /// <summary>
    /// A null file does nothing. With auto sync on, a newer file starts a full Download with a
    /// progress dialog and without user confirmation for extraction. Otherwise a long toast shows
    /// the file's local modification time, and tapping it runs the download command of the shell
    /// sync settings view model.
    /// </summary>
    private async Task UpdateCheckForNewerOnlineBackupNotification(ICloudDriveService cloudService, CloudFile newestFile)
    {
        if (newestFile != null)
        {
            if (_settingsService.IsAutoSyncActive)
            {
                // Closes any open content dialog before Download opens its own progress dialog.
                HideSyncInProgressDialog();
                await Download(cloudService, true, false);
            }
            else
            {
                var message =
                    _platformService.IsXF
                    ? Resources.SyncNewerFilesOnlineMessageXF
                    : Resources.SyncNewerFilesOnlineMessage;
                var date = newestFile.LastModifiedUtcDateTime.ToLocalTime().ToString();
                message = string.Format(message, date);
                _toastService.Show(Resources.SyncNewerFilesOnlineCaption, message, ToastDuration.Long, () =>
                {
                    var shellSyncSettingsViewModel = IoC.GetService<ShellSyncSettingsViewModel>();
                    shellSyncSettingsViewModel.DownloadCommand.Execute(null);
                });
            }
        }
    }

    /// <summary>
    /// Backup flow for OAuth drives: signs in, builds a sync file, checks the network, refreshes
    /// the token, checks the quota, resolves the folder, guards against replacing a newer remote
    /// file, uploads, then deletes the local sync file. WebDav services go to PerformWebDavUpload
    /// right after sign-in.
    /// </summary>
    public async Task<bool> Upload(ICloudDriveService cloudService, bool showProgressDialog)
    {
        try
        {
            await _syncState.StartSync();
            if (_cancellationTokenSource.IsCancellationRequested)
            {
                _cancellationTokenSource = new CancellationTokenSource();
            }

            if (showProgressDialog)
            {
                ShowSyncInProgressDialog();
            }

            var signedInSuccessful = await LoadSignInState(cloudService, OAuthLoginCause.Sync);

            if (!signedInSuccessful)
            {
                return false;
            }
            
            var isWebDav = cloudService is IWebDavService;
            if(isWebDav)
            {
                return await PerformWebDavUpload(cloudService, showProgressDialog);
            }

            // The using declaration disposes the sync file when the method exits, after the
            // DeleteAsync attempt below.
            using var syncFile = await _backupService.CreateSyncFile(false, false);
            if (syncFile == null)
            {
                await _messageBoxService.ShowAsync(Resources.SyncErrorNoSyncFileCreated, Resources.SyncUploadFailedCaption);
                return false;
            }
            if (!_networkService.IsNetworkAvailable())
            {
                if (showProgressDialog)
                {
                    await _messageBoxService.ShowAsync(Resources.NoInternetConnectionDescription, Resources.NoInternetConnection);
                }

                return false;
            }

            await _oauthLoginService.RefreshAccessToken(cloudService as IOAuthService, OAuthLoginCause.Sync);

            _syncState.SetSyncStep(Resources.SyncStepCheckAvailableSpace);
            var spaceLeft = await cloudService.GetQuotaBytesLeft();
            // Free space must be at least twice the file size. Example: a 10 MB sync file needs 20
            // MB free, so with 15 MB left the upload stops and shows the remaining space.
            if (spaceLeft < (await syncFile.GetSizeAsync()*2)) //not enough space left
            {
                var spaceLeftString = spaceLeft.ToFileSize();
                await _messageBoxService.ShowAsync(string.Format(Resources.NotEnoughAvailableCloudSpaceDescription, spaceLeftString), Resources.NotEnoughAvailableCloudSpace);
                return false;
            }

            // Find folder
            _syncState.SetSyncStep(Resources.SyncStepCheckOrCreateFolders);
            var folderId = await GetSyncFolderId(cloudService);

            //check for newer file except the current timestamp
            _syncState.SetSyncStep(Resources.SyncStepCheckExistingFiles);

            // A non-null result means a remote backup newer than the last sync exists, which the
            // upload would replace.
            var newestFile = await cloudService.CheckIfNewestFileIsOlderThan(folderId, ".tssync", "teacherstudio-sync-", _settingsService.LastSyncDate);
            if (newestFile != null) // there is a file
            {
                // Only an interactive upload can ask the user. Without the dialog, the upload is
                // skipped and false is returned, so a background upload never replaces a newer
                // remote file.
                if (showProgressDialog)
                {
                    var dateString = newestFile.LastModifiedUtcDateTime.ToLocalTime().ToString();
                    var overwriteConfirmationMessage = string.Format(Resources.SyncUploadOverwriteConfirmationMessage, dateString);
                    var result = await _messageBoxService.ShowAsync(overwriteConfirmationMessage, Resources.SyncUploadOverwriteConfirmationCaption, MessagingButtons.YesNo);

                    if (result == MessagingResult.No)
                    {
                        await _messageBoxService.ShowAsync(Resources.SyncUploadCanceledCaption, Resources.SyncUploadCanceledCaption);
                        _contentDialogService.Cancel();
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            _syncState.SetSyncStep(Resources.SyncStepUpload);
            var uploadedFilename = syncFile.Name.LastSeparatedPart('/');
            // Keeps the text before the first ___ and appends .tssync, so backup___x1.zip becomes
            // backup.tssync. Without ___, IndexOf returns -1 and Substring throws, which the outer
            // catch reports as an upload failure.
            uploadedFilename = uploadedFilename.Substring(0, uploadedFilename.IndexOf( "___")) + ".tssync";
            var uploadResult = await cloudService.UploadFile(uploadedFilename, syncFile, folderId, _cancellationTokenSource);

            // LastSyncDate moves forward only when UploadFile returns a non-empty result.
            if (!string.IsNullOrEmpty(uploadResult))
            {
                _settingsService.LastSyncDate = DateTime.UtcNow;
            }

            if (showProgressDialog)
            {
                _toastService.Show(Resources.SyncUploadSuccessfulCaption, Resources.SyncUploadSuccessfulMessage, ToastDuration.Long);
            }

            // Deleting the temporary sync file is best effort: a failure is logged at information
            // level and the upload still counts as successful.
            try
            {
                await syncFile.DeleteAsync();
            }
            catch (Exception ex)
            {
                _logger.LogInformation(ex, $"Sync - Upload {_syncState.SyncStep} {cloudService.ToString()} - syncFile.DeleteAsync()");
                // ignore error
            }

            return true;
        }
        catch (Exception ex)
        {
            if (showProgressDialog)
            {
                // Uses the same cancel test as Download: only a cancelled shared source counts as
                // a user cancel. Other errors are logged and shown with the sync step that failed,
                // and only when the dialog was requested.
                if (ex is OperationCanceledException && _cancellationTokenSource != null && _cancellationTokenSource.IsCancellationRequested)
                {
                    await _messageBoxService.ShowAsync(string.Empty, Resources.SyncUploadCanceledCaption);
                    return false;
                }
                _logger.LogError(ex, "Sync - Upload " + _syncState.SyncStep + " " + cloudService.ToString());
                await _messageBoxService.ShowAsync(_syncState.SyncStep + " " + ex.Message, Resources.SyncUploadFailedCaption);
            }
        }
        finally
        {
            _syncState.FinishSync();

            if (showProgressDialog)
            {
                HideSyncInProgressDialog();
            }
        }

        return false;
    }

    /// <summary>
    /// WebDav upload. Unlike the OAuth path, it checks for a newer file by the uploaded file name
    /// and skips the quota check. It also deletes the sync file outside the upload try, so the file
    /// is removed after upload errors too, and it may delete the local database after a successful
    /// upload.
    /// </summary>
    private async Task<bool> PerformWebDavUpload(ICloudDriveService cloudService, bool showProgressDialog)
    {
        try
        {
            await _syncState.StartSync();

            if (showProgressDialog)
            {
                ShowSyncInProgressDialog();
            }

            using var syncFile = await _backupService.CreateSyncFile(false, false);
            {
                if (syncFile == null)
                {
                    if (showProgressDialog)
                    {
                        await _messageBoxService.ShowAsync(Resources.SyncErrorNoSyncFileCreated, Resources.SyncUploadFailedCaption);
                    }
                    return false;
                }
                if (!_networkService.IsNetworkAvailable())
                {
                    if (showProgressDialog)
                    {
                        await _messageBoxService.ShowAsync(Resources.NoInternetConnectionDescription, Resources.NoInternetConnection);
                    }

                    return false;
                }

                // Find folder
                _syncState.SetSyncStep(Resources.SyncStepCheckOrCreateFolders);
                var uploaded = false;
                try
                {
                    // CreateFolder returns the folder URI that UploadFile uses as its target.
                    var folderUri = await _webDavService.CreateFolder(SyncPath);

                    //check for newer file except the current timestamp
                    _syncState.SetSyncStep(Resources.SyncStepCheckExistingFiles);

                    var uploadedFilename = syncFile.Name.LastSeparatedPart('/');
                    uploadedFilename = uploadedFilename.Substring(0, uploadedFilename.IndexOf( "___")) + ".tssync";
                    // HasNewerFile compares the remote file of this name against LastSyncDate; a
                    // non-null result triggers the same overwrite question as the OAuth path.
                    var newestFile = await _webDavService.HasNewerFile(uploadedFilename, SyncPath, _settingsService.LastSyncDate);
                    if (newestFile != null) // there is a file
                    {
                        if (showProgressDialog)
                        {
                            var dateString = newestFile.LastModifiedUtcDateTime.ToLocalTime().ToString();
                            var overwriteConfirmationMessage = string.Format(Resources.SyncUploadOverwriteConfirmationMessage, dateString);
                            var result = await _messageBoxService.ShowAsync(overwriteConfirmationMessage, Resources.SyncUploadOverwriteConfirmationCaption, MessagingButtons.YesNo);

                            if (result == MessagingResult.No)
                            {
                                await _messageBoxService.ShowAsync(Resources.SyncUploadCanceledCaption, Resources.SyncUploadCanceledCaption);
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    
                    _syncState.SetSyncStep(Resources.SyncStepUpload);
                    // UploadFile reports success as a bool, and only then are uploaded and
                    // LastSyncDate set.
                    if (await _webDavService.UploadFile(uploadedFilename, syncFile, folderUri, _cancellationTokenSource))
                    {
                        uploaded = true;
                        _settingsService.LastSyncDate = DateTime.UtcNow;
                        if (showProgressDialog)
                        {
                            _toastService.Show(Resources.SyncUploadSuccessfulCaption, Resources.SyncUploadSuccessfulMessage, ToastDuration.Long);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Upload errors are caught here so the sync file is still deleted below;
                    // uploaded stays false, so local data is kept.
                    if (showProgressDialog)
                    {
                        await _messageBoxService.ShowAsync(ex.Message, Resources.SyncUploadFailedCaption);
                    }
                }
                try
                {
                    await syncFile.DeleteAsync();
                }
                catch (Exception ex)
                {
                    _logger.LogInformation(ex, $"Sync - Upload {_syncState.SyncStep} {cloudService.ToString()} - syncFile.DeleteAsync()");
                    // ignore error
                }

                // Delete local data
                if (uploaded && _settingsService.DeleteLocalDataAfterUpload)
                {
                    // The local database is deleted only after a confirmed upload and only when
                    // DeleteLocalDataAfterUpload is enabled.
                    await _dataService.DeleteDatabase();
                }
                return uploaded;
            }
        }
        catch (Exception ex)
        {
            if(ex is OperationCanceledException && _cancellationTokenSource != null && _cancellationTokenSource.IsCancellationRequested)
            {
                await _messageBoxService.ShowAsync(string.Empty, Resources.SyncUploadCanceledCaption);
                return false;
            }
            _logger.LogError(ex, "Sync - Upload " + _syncState.SyncStep + " " + cloudService.ToString());
            await _messageBoxService.ShowAsync(_syncState.SyncStep + " " + ex.Message, Resources.SyncUploadFailedCaption);
        }
        finally
        {
            _syncState.FinishSync();

            if (showProgressDialog)
            {
                HideSyncInProgressDialog();
            }
        }

        return false;
    }

    /// <summary>
    /// Sets the cancel step text and cancels the shared source. Running downloads and uploads
    /// receive the cancellation through the source passed to DownloadFile and UploadFile, and their
    /// catch blocks report it as a cancellation instead of a failure.
    /// </summary>
    public void CancelSync()
    {
        _syncState.SetSyncStep(Resources.SyncStepCancel);
        _cancellationTokenSource?.Cancel();
    }

    /// <summary>
    /// Lists the .tssync files in the sync folder after making sure the user is signed in; a failed
    /// sign-in gives an empty list. It passes an empty prefix, unlike the teacherstudio-sync-
    /// prefix used when looking for the newest file.
    /// </summary>
    public async Task<List<CloudFile>> GetCloudFiles(ICloudDriveService cloudService)
    {
        var signedInSuccessful = await LoadSignInState(cloudService, OAuthLoginCause.Sync);
        if (!signedInSuccessful)
        {
            return new List<CloudFile>();
        }
        
        if (!_networkService.IsNetworkAvailable())
        {
            await _messageBoxService.ShowAsync(Resources.NoInternetConnectionDescription, Resources.NoInternetConnection);
        }

        await _oauthLoginService.RefreshAccessToken(cloudService as IOAuthService, OAuthLoginCause.Sync);

        // Find folder
        var folderId = await GetSyncFolderId(cloudService);

        return await cloudService.GetFiles(folderId, ".tssync", "");

    }

}
