/*
 * Hosts the settings page as a navigation entry. Each settings section is a separate view model
 * that the request scope factory creates on first read, and this instance then keeps it for its
 * lifetime. The shell sync section is built from the same sync settings instance that the page
 * exposes, so both act on one shared object. A command broadcasts a message asking to open all
 * options. The navigation members supply a fixed title and appearance.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ViewModels;
using System.Threading;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class SettingsViewModel : ObservableRecipient, INavigationViewModel
    {
        private SemaphoreSlim _mutex = new(1);
        private readonly IRequestScopeFactory _requestScopeFactory;

        public SettingsViewModel(IRequestScopeFactory requestScopeFactory)
        {
            _requestScopeFactory = requestScopeFactory;
        }

        public bool ShowDebugSettings => false;

        private AboutSettingsViewModel _aboutSettings;
        /// <summary>
        /// The null-coalescing assignment runs the factory on the first read only; later reads
        /// return the cached section. The other cached sections below follow the same pattern.
        /// </summary>
        public AboutSettingsViewModel AboutSettings => _aboutSettings ?? (_aboutSettings = _requestScopeFactory.CreateAboutSettings());

        private OptionsSettingsViewModel _optionsSettings;
        public OptionsSettingsViewModel OptionsSettings => _optionsSettings ?? (_optionsSettings = _requestScopeFactory.CreateOptionsSettings());

        private ImportStudentsSettingsViewModel _importStudentsSettings;
        public ImportStudentsSettingsViewModel ImportStudentsSettings => _importStudentsSettings ?? (_importStudentsSettings = _requestScopeFactory.CreateImportStudentsSettings());

        private ShellSyncSettingsViewModel _shellSyncSettingsViewModel;
        /// <summary>
        /// Reads SyncSettings first, creating and caching it if needed, so this section wraps the
        /// very instance that SyncSettings returns afterwards.
        /// </summary>
        public ShellSyncSettingsViewModel ShellSyncSettings => _shellSyncSettingsViewModel ?? (_shellSyncSettingsViewModel = _requestScopeFactory.CreateShellSyncSettings(SyncSettings));

        private NotificationsSettingsViewModel _notificationsSettings;
        public NotificationsSettingsViewModel NotificationsSettings => _notificationsSettings ?? (_notificationsSettings = _requestScopeFactory.CreateNotificationsSettings());

        private SyncSettingsViewModel _syncSettingsViewModel;
        public SyncSettingsViewModel SyncSettings => _syncSettingsViewModel ?? (_syncSettingsViewModel = _requestScopeFactory.CreateSyncSettings());
        
        private DebugSettingsViewModel _debugSettingsViewModel;
        public DebugSettingsViewModel DebugSettings => _debugSettingsViewModel ?? (_debugSettingsViewModel = _requestScopeFactory.CreateDebugSettings());




        private LicensingSettingsViewModel _licensingSettings;
        public LicensingSettingsViewModel LicensingSettings => _licensingSettings ?? (_licensingSettings = _requestScopeFactory.CreateLicensingSettings());


        /// <summary>
        /// Not cached: every read calls the factory again and returns a new section.
        /// </summary>
        public ChecklistsSettingsViewModel ChecklistsSettings => _requestScopeFactory.CreateChecklistsSettings();

        public bool IsInDebugMode => false;

        private RelayCommand _showFurtherOptionsCommand;

        public RelayCommand ShowFurtherOptionsCommand
        {
            get
            {
                return _showFurtherOptionsCommand
                    ?? (_showFurtherOptionsCommand = new RelayCommand(ShowFurtherOptionsCommandExecute));
            }
        }

        private void ShowFurtherOptionsCommandExecute()
        {
            // Sent through this recipient's Messenger; whichever receivers are registered for
            // OpenOptionsMessage handle it, and this class only asks for all options.
            Messenger.Send(new OpenOptionsMessage(OptionsType.All));
        }

        #region INavigationViewModel
        /// <summary>
        /// The title comes from localized resources; the other members give an empty subtitle and
        /// initials, no image and a fixed color string.
        /// </summary>
        public string Title => Resources.Settings;
        public string Subtitle => string.Empty;
        public string Color => "#3B3B3B";
        public string Initials => string.Empty;
        public object ImageSource => null;
        #endregion
    }
}
