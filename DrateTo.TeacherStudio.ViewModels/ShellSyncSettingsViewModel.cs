/*
 * Gives the shell a sync menu and a set of commands that forward to the sync settings view model,
 * so the same actions can run from outside the settings page. Each wrapper command delegates both
 * CanExecute and Execute to the matching command on the shared sync settings instance. Because the
 * wrappers are separate RelayCommand objects, they do not learn on their own when the inner
 * commands change. A message handler therefore refreshes them on the dispatcher whenever sync
 * settings report an update. The menu is built once, on first read, with entries that differ
 * between desktop and other platforms.
 */
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class ShellSyncSettingsViewModel : ObservableRecipient
    {
        private readonly IDispatcherService _dispatcherService;
        private readonly SyncSettingsViewModel _syncSettings;
        private readonly IPlatformService _platformService;

        public ShellSyncSettingsViewModel(IDispatcherService dispatcherService, SyncSettingsViewModel syncSettings, IPlatformService platformService)
        {
            _dispatcherService = dispatcherService;
            _syncSettings = syncSettings;
            _platformService = platformService;
            // Register to event for updating sync settings so that busy indications can also be sent to the shell.
            Messenger.Register<UpdateSyncSettingsCommandsMessage>(this, (r, m) => UpdateSyncSettingsCommandsMessageReceived(m));
        }

        private List<MenuItemViewModel> _menuItems;
        public List<MenuItemViewModel> MenuItems
        {
            get
            {
                // Built on the first read only; later reads return the same list, so a later
                // change of IsDesktop is not reflected.
                if (_menuItems == null)
                {
                    // Upload and Download use this class's wrapper commands, while the backup,
                    // restore and open-settings entries bind straight to the sync settings
                    // commands.
                    _menuItems = new List<MenuItemViewModel>
                    {
                        new MenuItemViewModel(Resources.Upload, UploadCommand),
                        new MenuItemViewModel(Resources.Download, DownloadCommand),
                        new MenuItemSeparatorViewModel()
                    };
                    // On desktop a single save-as entry is offered; elsewhere local backup, local
                    // restore, a separator and a share entry are added instead. A desktop menu
                    // ends up with seven items: Upload, Download, separator, save-as, restore,
                    // separator and open settings. The other platforms end up with ten.
                    if (_platformService.IsDesktop)
                    {
                        _menuItems.Add(new MenuItemViewModel(Resources.ImportExportSettingsBackupCommand, _syncSettings.SaveBackupAsCommand));
                    }
                    else
                    {
                        _menuItems.Add(new MenuItemViewModel(Resources.ImportExportSettingsLocalBackupCommand, _syncSettings.SaveBackupCommand));
                        _menuItems.Add(new MenuItemViewModel(Resources.ImportExportSettingsLocalRestoreCommand, _syncSettings.LoadBackupCommand));
                        _menuItems.Add(new MenuItemSeparatorViewModel());
                        _menuItems.Add(new MenuItemViewModel(Resources.ImportExportSettingsSendBackupCommand, ShareBackupCommand));
                    }
                    _menuItems.Add(new MenuItemViewModel(Resources.ImportExportSettingsRestoreCommand, _syncSettings.LoadBackupFromCommand));
                    _menuItems.Add(new MenuItemSeparatorViewModel());
                    _menuItems.Add(new MenuItemViewModel(Resources.SyncOpenSettings, _syncSettings.OpenSettingsCommand));
                }
                return _menuItems;
            }
        }

        private RelayCommand _backupCommand;

        /// <summary>
        /// Backed by the _backupCommand field. Its predicate reads the inner command's CanExecute
        /// on each query, and the view re-queries it only after NotifyCanExecuteChanged.
        /// </summary>
        public RelayCommand SaveBackupAsCommand
        {
            get
            {
                return _backupCommand
                    ?? (_backupCommand = new RelayCommand(backupCommandExecute, canBackupCommand));
            }
        }

        private bool canBackupCommand()
        {
            // Passes null as the parameter, as do the restore, upload, download and delete
            // wrappers; the send and share wrappers pass false instead.
            return _syncSettings.SaveBackupAsCommand.CanExecute(null);
        }

        private void backupCommandExecute()
        {
            _syncSettings.SaveBackupAsCommand.Execute(null);
        }

        private RelayCommand _restoreCommand;

        public RelayCommand LoadBackupFromCommand
        {
            get
            {
                return _restoreCommand
                    ?? (_restoreCommand = new RelayCommand(restoreCommandExecute, canRestoreCommand));
            }
        }

        private bool canRestoreCommand()
        {
            return _syncSettings.LoadBackupFromCommand.CanExecute(null);
        }

        private void restoreCommandExecute()
        {
            _syncSettings.LoadBackupFromCommand.Execute(null);
        }

        private RelayCommand _uploadCommand;

        public RelayCommand UploadCommand
        {
            get
            {
                return _uploadCommand
                    ?? (_uploadCommand = new RelayCommand(UploadCommandExecute, CanUploadCommand));
            }
        }

        private bool CanUploadCommand()
        {
            return _syncSettings.UploadCommand.CanExecute(null);
        }

        private void UploadCommandExecute()
        {
            _syncSettings.UploadCommand.Execute(null);
        }

        private RelayCommand _downloadCommand;

        public RelayCommand DownloadCommand
        {
            get
            {
                return _downloadCommand
                    ?? (_downloadCommand = new RelayCommand(DownloadCommandExecute, CanDownloadCommand));
            }
        }

        private bool CanDownloadCommand()
        {
            return _syncSettings.DownloadCommand.CanExecute(null);
        }

        private void DownloadCommandExecute()
        {
            _syncSettings.DownloadCommand.Execute(null);
        }


        private RelayCommand _sendBackupCommand;

        public RelayCommand SendBackupCommand
        {
            get
            {
                return _sendBackupCommand
                    ?? (_sendBackupCommand = new RelayCommand(SendBackupCommandExecute, CanSendBackupCommand));
            }
        }

        private bool CanSendBackupCommand()
        {
            // false is handed to the inner command for both the check and the run; its meaning
            // lies with that inner command.
            return _syncSettings.SendBackupCommand.CanExecute(false);
        }

        private void SendBackupCommandExecute()
        {
            _syncSettings.SendBackupCommand.Execute(false);
        }

        private RelayCommand _shareBackupCommand;

        public RelayCommand ShareBackupCommand
        {
            get
            {
                return _shareBackupCommand
                    ?? (_shareBackupCommand = new RelayCommand(ShareBackupCommandExecute, CanShareBackupCommand));
            }
        }

        private bool CanShareBackupCommand()
        {
            return _syncSettings.ShareBackupCommand.CanExecute(false);
        }

        private void ShareBackupCommandExecute()
        {
            _syncSettings.ShareBackupCommand.Execute(false);
        }

        private RelayCommand _deleteDatabaseCommand;

        public RelayCommand DeleteDatabaseCommand
        {
            get
            {
                return _deleteDatabaseCommand
                    ?? (_deleteDatabaseCommand = new RelayCommand(DeleteDatabaseCommandExecute, CanDeleteDatabaseCommand));
            }
        }

        private bool CanDeleteDatabaseCommand()
        {
            return _syncSettings.DeleteDatabaseCommand.CanExecute(null);
        }

        private void DeleteDatabaseCommandExecute()
        {
            _syncSettings.DeleteDatabaseCommand.Execute(null);
        }
        private void UpdateSyncSettingsCommandsMessageReceived(UpdateSyncSettingsCommandsMessage msg)
        {
            // BeginInvoke queues the refresh on the dispatcher, so the message may arrive from any
            // thread while CanExecuteChanged is raised on the dispatcher's thread. Reading each
            // property also creates its wrapper if it did not exist yet.
            _dispatcherService.BeginInvoke(() =>
            {
                SaveBackupAsCommand.NotifyCanExecuteChanged();
                LoadBackupFromCommand.NotifyCanExecuteChanged();
                UploadCommand.NotifyCanExecuteChanged();
                DownloadCommand.NotifyCanExecuteChanged();
                SendBackupCommand.NotifyCanExecuteChanged();
                DeleteDatabaseCommand.NotifyCanExecuteChanged();
            });
        }
    }
}
