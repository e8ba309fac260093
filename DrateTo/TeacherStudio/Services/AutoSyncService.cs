/*
 * Runs automatic cloud sync on a dispatcher timer while the auto-sync setting is on and the
 * license check passes. On each tick, unless a sync is already running, it checks for a newer
 * online backup and then uploads if local data changed after the last sync and has stayed
 * unchanged for the interval. While paused, ticks only set a flag that Resume turns into one
 * catch-up sync. Activate restores sign-in before starting the timer, Deactivate clears the
 * settings and stops it, and both announce the change through WeakReferenceMessenger.
 */
using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using ServiceInterfaces.Cloud;
// ReSharper disable InconsistentNaming

namespace DrateTo.TeacherStudio.Services;

public class AutoSyncService : IAutoSyncService
{
    /// <summary>
    /// Serves both as the timer interval and as the quiet period required after the last local
    /// change before an upload.
    /// </summary>
    private const int _autoSyncIntervalInSeconds = 30;
    private const string AutoSyncPath = "TeacherStudio/AutoSync";
    private readonly IContentDialogService _contentDialogService;
    private readonly IBackupService _backupService;
    private readonly ISyncState _syncState;
    private readonly ITeacherStudioSettingsService _settingsService;
    private readonly ISyncService _syncService;
    private readonly ITimerService _timerService;
    private readonly IToastService _toastService;

    private bool _isPaused;
    /// <summary>
    /// Records that a tick was skipped during a pause, so Resume can run a single catch-up sync.
    /// </summary>
    private bool _syncRequestedInPause;
    private IDispatcherTimer? _timer;

    public AutoSyncService(ITimerService timerService, ITeacherStudioSettingsService settingsService, ISyncService syncService, IToastService toastService, ISyncState syncState, IContentDialogService contentDialogService, IBackupService backupService)
    {
        _timerService = timerService;
        _settingsService = settingsService;
        _syncService = syncService;
        _toastService = toastService;
        _syncState = syncState;
        _contentDialogService = contentDialogService;
        _backupService = backupService;
    }

    /// <summary>
    /// True only when the machine is activated and the last license check reported no error.
    /// </summary>
    private bool IsPlusLicenseActive => _settingsService.MachineIsActivated && _settingsService.LastLicenseError == (int)Licensing.LicenseError.None;

    public void Deactivate()
    {
        // Captured before the settings are cleared, so the toast appears only when auto-sync was
        // actually on.
        var wasAutoSyncActive = _settingsService.IsAutoSyncActive;

        _settingsService.IsAutoSyncActive = false;
        _settingsService.IsAutoSyncSetup = false;
        _timer?.Stop();

        if (wasAutoSyncActive)
        {
            _toastService.Show(Resources.AutomaticSyncDisabled, ToastDuration.Short);
        }

        PublishAutoSyncChange();
    }

    /// <summary>
    /// Async void, so callers cannot await it. It does nothing unless the setting is already on,
    /// and it turns auto-sync off when the license check fails. If sign-in cannot be restored, no
    /// timer starts, but the change is still published.
    /// </summary>
    public async void Activate()
    {
        if (_settingsService.IsAutoSyncActive)
        {
            if (!IsPlusLicenseActive)
            {
                Deactivate();
                return;
            }

            if (await _syncService.LoadSignInState(_syncService.GetSelectedCloudProvider() as ICloudDriveService, OAuthLoginCause.Sync))
            {
                // Runs one tick immediately so the first sync does not wait a full interval.
                AutoSyncTimer_Tick(this, EventArgs.Empty);

                _timer = _timerService.CreateDispatcherTimer();
                _timer.Interval = TimeSpan.FromSeconds(_autoSyncIntervalInSeconds);
                _timer.Tick += AutoSyncTimer_Tick;
                _timer.Start();
            }

            PublishAutoSyncChange();
        }
    }

    public void Pause()
    {
        _isPaused = true;
    }

    /// <summary>
    /// Runs a sync only if a tick arrived during the pause and none is running now; the task is not
    /// awaited.
    /// </summary>
    public void Resume()
    {
        _isPaused = false;

        if (_syncRequestedInPause)
        {
            _syncRequestedInPause = false;

            if (!_syncState.IsSyncInProgress)
            {
                // Perform sync, but do not wait
                PerformAutoSync();
            }
        }
    }

    /// <summary>
    /// When a sync is already in progress the tick is dropped without setting the pause flag.
    /// </summary>
    private async void AutoSyncTimer_Tick(object sender, object? e)
    {
        if (!_syncState.IsSyncInProgress)
        {
            if (_isPaused)
            {
                _syncRequestedInPause = true;
                return;
            }

            _syncRequestedInPause = false;

            await PerformAutoSync();
        }
    }

    private async Task PerformAutoSync()
    {
        await _syncService.CheckForNewerOnlineBackup();
        await PerformAutoSyncUpload(false, false);
    }

    public async Task ForceAutoSync()
    {
        if (_settingsService.IsAutoSyncActive)
        {
            await _syncService.CheckForNewerOnlineBackup();
            await PerformAutoSyncUpload(false, true);
        }
    }

    /// <summary>
    /// Example: last change at 10:00:00 after the last sync; a tick at 10:00:20 uploads nothing,
    /// while one at 10:00:31 uploads. forceNow skips this wait but still needs unsynced changes.
    /// </summary>
    private async Task PerformAutoSyncUpload(bool showProgressDialog, bool forceNow)
    {
        var nowUtc = DateTime.UtcNow;
        if (_settingsService.LastLocalDataChange > _settingsService.LastSyncDate)
        {
            if (forceNow || nowUtc > _settingsService.LastLocalDataChange.AddSeconds(_autoSyncIntervalInSeconds))
            {
                await _syncService.Upload(_syncService.GetSelectedCloudProvider() as ICloudDriveService, showProgressDialog);
            }
        }
    }

    /// <summary>
    /// When auto-sync is on and idle, it does a final forced upload. Otherwise it polls every
    /// second while a sync runs, showing the in-progress dialog whenever no dialog is open. It
    /// returns at once if auto-sync is off and nothing is syncing.
    /// </summary>
    public async Task EnsureAutoSyncUploadOnClose(bool showUI)
    {
        if (_settingsService.IsAutoSyncActive && !_syncState.IsSyncInProgress)
        {
            await _syncService.CheckForNewerOnlineBackup();
            await PerformAutoSyncUpload(showUI, true);
        }
        else
        {
            while (_syncState.IsSyncInProgress)
            {
                if (!_contentDialogService.IsDialogOpen())
                {
                    _backupService.ShowSyncInProgressDialog();
                }

                await Task.Delay(1000);
            }
        }
    }

    private void PublishAutoSyncChange()
    {
        WeakReferenceMessenger.Default.Send(new UpdateAutoSyncMessage());
    }
}
