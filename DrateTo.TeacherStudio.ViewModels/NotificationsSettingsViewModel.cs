/*
 * Exposes notification and check settings as bindable booleans that read and write straight
 * through to the settings service, which holds the only state. Each setter returns early when the
 * value already matches, so a change notification is raised only for a real change.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public partial class NotificationsSettingsViewModel : ObservableObject
{
    /// <summary>
    /// Sole backing store: nothing is cached here, so each getter reflects the service's current
    /// value.
    /// </summary>
    private ITeacherStudioSettingsService _settingsService;
    public NotificationsSettingsViewModel(ITeacherStudioSettingsService settingsService)
    {
        _settingsService = settingsService;
    }

    public bool ShowBirthdayNotifications
    {
        get { return _settingsService.ShowBirthdayNotifications; }
        set
        {
            // An equal value causes no write and no PropertyChanged event.
            if (_settingsService.ShowBirthdayNotifications == value)
            {
                return;
            }
            _settingsService.ShowBirthdayNotifications = value;
            // With no argument the calling member's name is used, here ShowBirthdayNotifications.
            OnPropertyChanged();
        }
    }
    public bool CheckForNewerOnlineBackup
    {
        get { return _settingsService.CheckForNewerOnlineBackup; }
        set
        {
            if (_settingsService.CheckForNewerOnlineBackup == value)
            {
                return;
            }
            _settingsService.CheckForNewerOnlineBackup = value;
            // Raised only after the service holds the new value, so handlers reading the property
            // see it.
            OnPropertyChanged();
        }
    }
    public bool CheckForUnexcusedAbsence
    {
        get { return _settingsService.CheckForUnexcusedAbsence; }
        set
        {
            if (_settingsService.CheckForUnexcusedAbsence == value)
            {
                return;
            }
            _settingsService.CheckForUnexcusedAbsence = value;
            OnPropertyChanged();
        }
    }
    public bool CheckForUnexcusedLateness
    {
        get { return _settingsService.CheckForUnexcusedLateness; }
        set
        {
            if (_settingsService.CheckForUnexcusedLateness == value)
            {
                return;
            }
            _settingsService.CheckForUnexcusedLateness = value;
            OnPropertyChanged();
        }
    }
    public bool CheckForNoHomework
    {
        get { return _settingsService.CheckForNoHomework; }
        set
        {
            if (_settingsService.CheckForNoHomework == value)
            {
                return;
            }
            _settingsService.CheckForNoHomework = value;
            OnPropertyChanged();
        }
    }
    /// <summary>
    /// A new setting needs this same pattern of getter, equality check, write and notification.
    /// </summary>
    public bool CheckForNoMaterial
    {
        get { return _settingsService.CheckForNoMaterial; }
        set
        {
            if (_settingsService.CheckForNoMaterial == value)
            {
                return;
            }
            _settingsService.CheckForNoMaterial = value;
            OnPropertyChanged();
        }
    }
}
