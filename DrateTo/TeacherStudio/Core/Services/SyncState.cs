/*
 * Holds the app-wide sync and sign-in flags and broadcasts each change through
 * WeakReferenceMessenger as UpdateSyncStatusMessage or UpdateSignInStatusMessage, so views refresh
 * without holding this object. Sign-in is bracketed: StartSignIn takes a one-slot semaphore that
 * FinishSignIn releases, so overlapping sign-ins wait in turn and each StartSignIn needs a
 * matching FinishSignIn. Other methods react to sync outcomes by stamping LastLocalDataChange,
 * navigating or showing a message box.
 */
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Core.Services;

public class SyncState : ISyncState
{
    private readonly INavigationService _navigationService;
    private readonly IMessageBoxService _messageBoxService;

    private readonly ITeacherStudioSettingsService _settingsService;
    private SemaphoreSlim _syncMutex = new SemaphoreSlim(1);
    private SemaphoreSlim _signInMutex = new SemaphoreSlim(1);

    public SyncState(INavigationService navigationService, IMessageBoxService messageBoxService,
        ITeacherStudioSettingsService settingsService)
    {
        _navigationService = navigationService;
        _messageBoxService = messageBoxService;

        _settingsService = settingsService;
    }

    public bool IsSyncInProgress { get; private set; }

    public string? SyncStep { get; private set; }

    public bool IsSignInProgress { get; private set; }

    public bool IsSignedIn { get; set; }

    public async Task StartSync()
    {
        IsSyncInProgress = true;
        // SetSyncStep already publishes, so StartSync sends two UpdateSyncStatusMessage in a row.
        SetSyncStep(string.Empty);

        PublishSyncChange();
    }

    public void FinishSync()
    {
        IsSyncInProgress = false;
        PublishSyncChange();
    }

    public async Task StartSignIn(OAuthLoginCause cause)
    {
        // Awaited before any flag changes, so a queued caller alters state only after the earlier
        // sign-in has called FinishSignIn.
        await _signInMutex.WaitAsync();
        IsSignedIn = false;
        IsSignInProgress = true;
        // Clearing the step publishes a sync change before the sign-in change below.
        SetSyncStep(string.Empty);

        PublishSignInChange(cause);
    }

    public void SignInSuccessful(OAuthLoginCause cause)
    {
        IsSignedIn = true;

        PublishSignInChange(cause);
    }

    public void SignOutSuccessful(OAuthLoginCause cause)
    {
        IsSignedIn = false;

        PublishSignInChange(cause);
    }

    public void FinishSignIn(OAuthLoginCause cause)
    {
        // Releasing lets the next waiting StartSignIn proceed; a missing FinishSignIn would block
        // all later sign-ins.
        _signInMutex.Release();
        IsSignInProgress = false;
        PublishSignInChange(cause);
    }

    public void SetSyncStep(string syncStep)
    {
        SyncStep = syncStep;
        PublishSyncChange();
    }

    public void FileRestore()
    {
        // Stamped in UTC, as LocalDataChanged does, so both write the same kind of time.
        _settingsService.LastLocalDataChange = DateTime.UtcNow;
        WeakReferenceMessenger.Default.Send(new SyncFinishedMessage());
        WeakReferenceMessenger.Default.Send(new UpdateScheduleMessage());
        _navigationService.NavigateTo("Views.HomeView", false);
        PublishSyncChange();
    }

    public async Task ImportCanceledByLicenseState()
    {
        // Navigation happens before the awaited message box, and the status message is sent only
        // once ShowAsync completes.
        _navigationService.Navigate("Views.SettingsView", "Views.LicensingView", false);
        await _messageBoxService.ShowAsync(Resources.SyncErrorNoLicense, Resources.SyncDownloadFailedCaption);
        PublishSyncChange();
    }

    public void DecryptionFailed()
    {
        // Navigates only when the settings page isn't already current.
        if (!_navigationService.IsCurrentPage("Views.SettingsView"))
        {
            _navigationService.Navigate("Views.SettingsView", "Views.SyncView", false);
        }
    }

    public async Task SignInFailed(string message)
    {
        // Neither failure method publishes a sign-in change or releases the semaphore;
        // FinishSignIn is still needed for both.
        IsSignedIn = false;
        await _messageBoxService.ShowAsync(message, Resources.SyncLoginFailed);
    }

    public void SignInFailedSilent()
    {
        IsSignedIn = false;
    }

    public void LocalDataChanged()
    {
        _settingsService.LastLocalDataChange = DateTime.UtcNow;
        PublishSyncChange();
    }

    private void PublishSyncChange()
    {
        WeakReferenceMessenger.Default.Send(new UpdateSyncStatusMessage());
    }

    private void PublishSignInChange(OAuthLoginCause cause)
    {
        WeakReferenceMessenger.Default.Send(new UpdateSignInStatusMessage(cause));
    }
}
