/*
 * Represents one backup file stored in a cloud drive as a list entry, with three menu actions:
 * save a local copy, download and restore it, or delete it remotely. Init must run after
 * construction and before any property or command is used, because FileName, ModifiedDate,
 * FileSize and every command read the cloud file and cloud service that Init stores. After a
 * delete, the view model sends itself through the weak-reference messenger so that a listener can
 * react.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using ServiceInterfaces.Cloud;
using System;
using System.Collections.Generic;

namespace DrateTo.TeacherStudio.ViewModels
{
    public partial class CloudFileViewModel : ObservableObject
    {
        private IFileSavePickerService _fileSavePickerService;
        private ICloudDriveService _cloudservice;
        private CloudFile _cloudFile;
        private IBackupService _backupService;

        private List<MenuItemViewModel> _menuItems;

        public CloudFileViewModel(IFileSavePickerService fileSavePickerService, IBackupService backupService)
        {
            _fileSavePickerService = fileSavePickerService;
            _backupService = backupService;
        }

        public void Init(ICloudDriveService cloudService, CloudFile cloudFile)
        {
            _cloudservice = cloudService;
            _cloudFile = cloudFile;
        }

        /// <summary>
        /// Replace removes every occurrence of the prefix and the extension, not just those at the
        /// ends. For example, "teacherstudio-sync-Laptop.tssync" becomes "Laptop".
        /// </summary>
        public string FileName => _cloudFile.Name.Replace("teacherstudio-sync-", "").Replace(".tssync", "");

        public string ModifiedDate
        {
            get
            {
                var modifiedTime = _cloudFile.LastModifiedUtcDateTime.ToLocalTime();
                return modifiedTime.ToShortDateString() + " " + modifiedTime.ToShortTimeString();
            }
        }

        /// <summary>
        /// The size goes through Convert.ToUInt64 before ToFileSize formats it, so a negative size
        /// would make the conversion throw.
        /// </summary>
        public string FileSize => Convert.ToUInt64(_cloudFile.Size).ToFileSize();

        /// <summary>
        /// The list is built on first access and then cached, so each menu item keeps the same
        /// RelayCommand. The handlers are async void, so their exceptions don't return to the
        /// caller.
        /// </summary>
        public List<MenuItemViewModel> MenuItems => _menuItems ?? (_menuItems = new List<MenuItemViewModel>
        {
            new MenuItemViewModel(
                Resources.Download,
                new RelayCommand(DownloadCloudFileBackupCommand)
            ),
            new MenuItemViewModel(
                Resources.DownloadAndRestore,
                new RelayCommand(DownloadAndRestoreCloudFileCommand)
            ),
            new MenuItemViewModel(
                Resources.Delete,
                new RelayCommand(DeleteCloudFileBackupCommand)
            )
        });

        private async void DeleteCloudFileBackupCommand()
        {
            await _cloudservice.DeleteFile(_cloudFile.Id);
            // ManageOnlineBackupsViewModel takes the deleted file out of its list.
            WeakReferenceMessenger.Default.Send(this);
        }

        private async void DownloadAndRestoreCloudFileCommand()
        {
            // The file is downloaded into temporary storage first, and the backup service then
            // restores from that local copy.
            var file = await _cloudservice.DownloadFile(StorageFolderType.Temporary, _cloudFile.Id, _cloudFile.Name);
            await _backupService.LoadBackupFromFile(file);
        }

        private async void DownloadCloudFileBackupCommand()
        {
            var picker = _fileSavePickerService.CreateFileSavePicker();
            picker.FileTypeChoices.Add(Resources.TeacherStudioBackupFile, new List<string> { ".tssync" });
            picker.DefaultFileExtension = ".tssync";
            picker.SuggestedFileName = _cloudFile.Name;
            picker.SettingsIdentifier = "DownloadCloudFileSavePicker";
            var destinationFile = await picker.PickSaveFileAsync();
            // A cancelled picker returns null, and returning here skips the download entirely.
            if (destinationFile == null)
            {
                return;
            }

            // The file is downloaded to temporary storage and then copied over the chosen
            // destination, replacing any file already there.
            var file = await _cloudservice.DownloadFile(StorageFolderType.Temporary, _cloudFile.Id, _cloudFile.Name);
            await file.CopyAndReplaceAsync(destinationFile);
        }
    }
}
