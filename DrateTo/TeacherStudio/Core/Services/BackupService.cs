/*
 * Creates, checks and restores encrypted copies of the local database, and builds encrypted,
 * zipped sync archives to export, mail or share. A database backup closes the data connection,
 * encrypts the raw file with a password taken from settings, and writes it to a configured folder
 * or to downloads. It then decrypts that copy into a temporary file and compares it with the
 * original. A sync archive starts as a folder from the data service, gets a metadata JSON file,
 * and is then zipped, encrypted and written to a picked or temporary file. A restore is chosen by
 * file extension: sync archives are decrypted, unzipped, checked against their metadata and passed
 * to the data service, while database backups overwrite the database file after a security copy is
 * taken. Several user-facing entry points wrap their work in StartSync and FinishSync on the
 * shared sync state.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Linq;
using Microsoft.Extensions.Logging;
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Threading.Tasks;
using DrateTo.Common;
using DrateTo.Common.Exceptions;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.Services;
using DrateTo.TeacherStudio.ViewModels;
using Avalonia.Platform.Storage;
using static System.Byte;


namespace TeacherStudio.Core.Services
{
    /// <summary>
    /// Backup files go to disk with GenerateUniqueName, so repeated backups on the same day sit
    /// side by side instead of overwriting each other. Restores either replace the database file
    /// directly or go through the data service's sync-folder import.
    /// </summary>
    public class BackupService:IBackupService
    {
        /// <summary>
        /// Shared progress state. StartSync and FinishSync wrap the long operations, SetSyncStep
        /// updates the step text the user sees, and IsSyncInProgress makes send and share return at
        /// once while another operation runs.
        /// </summary>
        private readonly ISyncState _syncState;
        private readonly IToastService _toastService;
        private readonly IStorageService _storageService;
        private readonly IMessageBoxService _messageBoxService;
        private readonly ITeacherStudioSettingsService _settingsService;
        private readonly IEncryptionService _encryptionService;
        private readonly IFileSavePickerService _fileSavePickerService;
        private readonly IFileOpenPickerService _fileOpenPickerService;
        private readonly IApplicationInfoService _applicationInfoService;
        private readonly IPlatformService _platformService;
        private readonly INavigationService _navigationService;
        private readonly IApiContractService _apiContractService;
        private readonly IContentDialogService _contentDialogService;
        private readonly IEmailService _emailService;
        private readonly IShareFileService _shareFileService;
        private readonly IDataService _dataService;
        private readonly ILogger<BackupService> _logger;
        private JsonSerializerOptions _jsonSerializerSettings;
        public BackupService(
            ISyncState syncState, 
            IToastService toastService, 
            IStorageService storageService, 
            IMessageBoxService messageBoxService,
            ITeacherStudioSettingsService settingsService,
            IEncryptionService encryptionService,
            IFileSavePickerService fileSavePickerService,
            IFileOpenPickerService fileOpenPickerService,
            IApplicationInfoService applicationInfoService,
            IPlatformService platformService,
            INavigationService navigationService,
            IApiContractService apiContractService,
            IContentDialogService contentDialogService,
            IEmailService emailService,
            IShareFileService shareFileService,
            ILogger<BackupService> logger)
        {
            this._syncState = syncState;
            this._toastService = toastService;
            this._storageService = storageService;
            this._messageBoxService = messageBoxService;
            this._settingsService = settingsService;
            this._encryptionService = encryptionService;
            this._fileSavePickerService = fileSavePickerService;
            this._fileOpenPickerService = fileOpenPickerService;
            this._applicationInfoService = applicationInfoService;
            this._platformService = platformService;
            this._navigationService = navigationService;
            this._apiContractService = apiContractService;
            this._contentDialogService = contentDialogService;
            this._emailService = emailService;
            this._shareFileService = shareFileService;
            // Resolved from the container rather than injected. It supplies the database file
            // name, opens and closes the connection, builds sync source folders and performs the
            // sync restore.
            this._dataService = IoC.GetService<IDataService>();
            this._logger = logger;
        }
        
        public async Task BackupDbFile(BackupReason reason, bool showFeedback)
        {
            // The enum name is lower-cased, so BackupReason.Update becomes "update". That word
            // ends up in the backup file name and is matched again by the StartsWith checks in
            // GetDisplayFilename.
            await BackupDbFile(reason.ToString().ToLowerInvariant(), showFeedback);
        }
        
        public async Task BackupDbFile(string reason, bool showFeedback)
        {
            // The connection is closed before the file is opened so that the raw database file is
            // read in a settled state while it is copied.
            await _dataService.CloseConnection();
            using(var localFolder = await _storageService.GetLocalFolder())
            using(var dbFile = await localFolder.GetFileAsync(_dataService.DBName))
            {
                if (dbFile != null)
                {
                    await BackupDbFile(dbFile, reason, showFeedback);
                }
                else
                {
                    return;
                }
                // Reopened only after the copy has been written and validated, so the database
                // stays closed for the whole backup.
                await _dataService.OpenConnection();
            }
        }
        
        public async Task<bool> PerformDbBackupsOnInit()
        {
            // Only one backup is made per call, and the update check comes first. For example, if
            // the application reports 2.3.0 and the last seen update history is 2.2.5, an update
            // backup is written and the daily check is skipped. If either version string fails to
            // parse, control falls through to the daily check.
            if (Version.TryParse(_applicationInfoService.GetApplicationVersion(), out Version versionNew) 
                && Version.TryParse(_settingsService.SeenUpdateHistoryVersion, out Version versionOld) 
                && versionNew > versionOld)
            {
                await BackupDbFile(BackupReason.Update, false);
                await Task.Delay(1000); //wait a bit so that backups are in different directories
                return true;
            }
            else if (_settingsService.LastAutomaticBackup < DateTime.Today.Date && _settingsService.IsAutomaticDailyBackupActive)
            {
                await BackupDbFile(BackupReason.Daily, false);
                // The date is stored after the call returns. BackupDbFile catches its own
                // exceptions, so this line runs on every path through this branch.
                _settingsService.LastAutomaticBackup = DateTime.Today.Date;
                return true;
            }
            return false;
        }
        
        private async Task BackupDbFile(IStorageFileWrapper dbFile, string reason, bool showFeedback)
        {
            try
            {
                // Every later step encrypts with this password, so with no password set the method
                // returns early, writes no file and shows no feedback.
                if (string.IsNullOrEmpty(_settingsService.SyncPassword))
                {
                    return; //no password, no backups
                }
                // The name has the form yyyyMMdd_reason with the backup extension added, for
                // example the date digits followed by "_daily". LoadBackup later splits on '_' to
                // get the date and the reason back.
                var backupFileName = DateTime.Today.ToString("yyyyMMdd") + "_" + reason + ".teacherstudio";
                var savedFolder = await BackupDbFileToCustomFolder(dbFile, backupFileName);
                // The custom folder is tried first. Downloads is used only when no folder token is
                // set or the token did not resolve to a folder.
                if (!savedFolder)
                {
                    await BackupDbFileToDownloadsFolder(dbFile, backupFileName);
                }
                if(showFeedback)
                    _toastService.Show(Resources.BackupSuccessfull, ToastDuration.Short);
            }
            catch (Exception e)
            {
                // Every failure, from folder lookup through validation, ends here. The caller
                // never sees an exception, so automatic backups during startup or restore cannot
                // stop those flows.
                await HandleBackupDbFileException(reason, showFeedback, e);
            }
        }

        /// <summary>
        /// Logs the error together with the reason. A toast is shown only for user-started backups,
        /// and the exception is not rethrown.
        /// </summary>
        private async Task HandleBackupDbFileException(string reason, bool showFeedback, Exception e)
        {
            _logger.LogError(e, "BackupDB " + reason);
            if (showFeedback)
            {
                _toastService.Show(Resources.AutomaticBackupFailed, e.Message, ToastDuration.Long);
            }
        }

        private async Task BackupDbFileToDownloadsFolder(IStorageFileWrapper dbFile, string backupFileName)
        {
            // Only storage services that also implement IDownloadFolder can write here. For any
            // other service the backup is skipped without an error.
            if (_storageService is IDownloadFolder downloadFolder)
            {
                // On desktop the file goes into a subfolder named after the app. On other
                // platforms the empty string places it in the downloads location itself.
                var subfolder = _platformService.IsDesktop ? _applicationInfoService.GetAppName() : string.Empty;
                using (var backupFile = await downloadFolder.CreateFileInDownloads(subfolder, backupFileName, CreationCollisionOption.GenerateUniqueName))
                {
                    await WriteBackupDbFile(dbFile, backupFile);
                }
            }
        }

        /// <summary>
        /// Returns true only when a folder token is set and the folder could be resolved and
        /// written to. Otherwise the caller falls back to downloads.
        /// </summary>
        private async Task<bool> BackupDbFileToCustomFolder(IStorageFileWrapper dbFile, string backupFileName)
        {
            // Without a stored token there is no custom folder, and false sends the caller to the
            // downloads fallback.
            if (string.IsNullOrEmpty(_settingsService.AutomaticDailyBackupFolderToken))
            {
                return false;
            }

            // The stored token is passed to GetFolderFromPathAsync as a path. A null result counts
            // as unresolved and also leads to the fallback.
            var backupFolder = await _storageService.GetFolderFromPathAsync(_settingsService.AutomaticDailyBackupFolderToken);
            if (backupFolder != null)
            {
                // The resolved name and full path are written back on every backup, so the
                // settings show the folder that was actually used.
                _settingsService.AutomaticDailyBackupFolderName = backupFolder.Name;
                _settingsService.AutomaticDailyBackupFolderPath = backupFolder.FullPath;
                using (var backupFile = await backupFolder.CreateFileAsync(backupFileName, CreationCollisionOption.GenerateUniqueName))
                {
                    await WriteBackupDbFile(dbFile, backupFile);
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the whole database into memory, encrypts it as one block and writes the result. It
        /// then calls validation, which reopens both files independently.
        /// </summary>
        private async Task WriteBackupDbFile(IStorageFileWrapper dbFile, IStorageFileWrapper backupFile)
        {
            _logger.LogInformation("Writing backup DB file");
            using (var sourceStream = await dbFile.OpenStreamForReadAsync())
            {
                using (var destinationStream = await backupFile.OpenStreamForWriteAsync())
                {
                    // The full file is buffered in one array, and the length is cast to int, so
                    // the file size has to fit within the range of an int.
                    var data = new byte[sourceStream.Length];
                    await sourceStream.ReadAsync(data, 0, (int) sourceStream.Length);

                    // The stored sync password is normally encrypted with the device Id. When both
                    // values are present it is decrypted first. Otherwise the stored value itself
                    // is used as the key.
                    var password = _settingsService.SyncPassword;
                    if (!string.IsNullOrEmpty(_settingsService.Id) && !string.IsNullOrEmpty(_settingsService.SyncPassword))
                    {
                        password = _encryptionService.Decrypt(_settingsService.Id, _settingsService.SyncPassword);
                    }
                    var destinationBytes = _encryptionService.Encrypt(password, data);
                    await destinationStream.WriteAsync(destinationBytes, 0,destinationBytes.Length);

                    await destinationStream.FlushAsync();
                    destinationStream.Dispose();
                    
                    await sourceStream.FlushAsync();
                    sourceStream.Dispose();
                }
            }

            // Validation runs after both using blocks have closed, so the backup file is complete
            // on disk before it is read back.
            await ValidateBackupDbFile(dbFile, backupFile);
        }

        /// <summary>
        /// Decrypts the new backup into a temporary file and compares the bytes with the live
        /// database. A mismatch, or any exception, is reported in a message box, but nothing is
        /// thrown, so BackupDbFile still shows its success toast afterwards.
        /// </summary>
        private async Task ValidateBackupDbFile(IStorageFileWrapper dbFile, IStorageFileWrapper backupFile)
        {
            _logger.LogInformation("Validating backup DB file");
            try
            {
                using (var tempFolder = await _storageService.GetTemporaryFolder())
                using (var tmpFile = await tempFolder.CreateFileAsync("sbv_" + Path.GetRandomFileName(), CreationCollisionOption.ReplaceExisting))
                {
                    using (var sourceStream = await backupFile.OpenStreamForReadAsync())
                    {
                        using (var destinationStream = await tmpFile.OpenStreamForWriteAsync())
                        {
                            var data = new byte[sourceStream.Length];
                            await sourceStream.ReadAsync(data, 0, (int) sourceStream.Length);
                        
                            // Here the password is always decrypted with the Id. An empty result
                            // raises NotSupportedException, which the outer catch turns into the
                            // "backup not valid" message with the file name.
                            var password = _encryptionService.Decrypt(_settingsService.Id, _settingsService.SyncPassword);
                            if (string.IsNullOrEmpty(password))
                            {
                                throw new NotSupportedException("LoadBackupFile: Empty legacy password");
                            }
                            var decryptedData = _encryptionService.Decrypt(password, data);
                            await destinationStream.WriteAsync(decryptedData, 0,decryptedData.Length);

                            await destinationStream.FlushAsync();
                            destinationStream.Dispose();
                        
                            await sourceStream.FlushAsync();
                            sourceStream.Dispose();
                        
                            using (var sourceDbFileStream = await dbFile.OpenStreamForReadAsync())
                            {
                                var dbData = new byte[sourceDbFileStream.Length];
                                await sourceDbFileStream.ReadAsync(dbData, 0, (int) sourceDbFileStream.Length);
                                // SequenceEqual fails on a length difference or on any differing
                                // byte. In both cases the message shows the two sizes, which can
                                // be equal when only the content differs.
                                if (!decryptedData.SequenceEqual(dbData))
                                {
                                    await _messageBoxService.ShowAsync(string.Format(Resources.BackupFailedWrongFilesize, dbData.Length.ToFileSize(), decryptedData.Length.ToFileSize()), Resources.BackupFailed);   
                                }
                            }
                        }
                    }
                    
                    try
                    {
                        // The temporary file is deleted only after its streams are closed. A
                        // failed delete is ignored because the backup itself has already been
                        // judged.
                        await tmpFile.DeleteAsync();
                    }
                    catch (Exception)
                    {
                        // not valid to break app here
                    }
                }
            }
            catch (Exception e)
            {
                await _messageBoxService.ShowAsync(string.Format(Resources.BackupNotValid, backupFile.Name) + "\n\n" + e.Message, Resources.BackupFailed);
            }
        }

        public async Task LoadBackup()
        {
            // Holding the sync state for the whole listing and restore keeps send and share from
            // starting in the meantime.
            await _syncState.StartSync();
            try
            {
                if (_storageService is IDownloadFolder downloadFolder)
                {
                    // Backups are listed from the downloads folder for an empty subfolder name. If
                    // the folder is missing or the storage service has no downloads support,
                    // nothing is listed.
                    var directory = await downloadFolder.GetDownloadsFolder(string.Empty); 
                    if (directory != null)
                    {
                        if (directory.Exists())
                        {
                            // allBackupFiles and displayFileNames are filled together, only after
                            // a name has been built without error. That keeps index i of the
                            // selection dialog pointing at the matching file.
                            var allBackupFiles = new List<IStorageFileWrapper>();
                            var teacherStudioBackups = await directory.GetFilesAsync("*.teacherstudio");
                            var displayFileNames = new List<string>();
                            foreach (var file in teacherStudioBackups)
                            {
                                try
                                {
                                    var filename = file.Name;
                                    var lastWriteTime = await file.GetLastWriteTime();
                                    // After the extension is removed, splitting on '_' gives the
                                    // date and then the reason. For example, a name of eight date
                                    // digits followed by "_manual" gives ["<digits>", "manual"]. A
                                    // name that does not fit this pattern throws inside the loop,
                                    // and that file is skipped.
                                    var parts = filename.Replace(".teacherstudio", "").LastSeparatedPart(separators).Split('_');
                                    var displayFilename = GetDisplayFilename(lastWriteTime, parts);
                                    displayFileNames.Add(displayFilename);
                                    allBackupFiles.Add(file);
                                }
                                catch (Exception)
                                {
                                    // ignored
                                }
                            }
                            
                            var tssyncBackups = await directory.GetFilesAsync("*.tssync");
                            // Important to copy the list otherwise we will get a collection was modified exception if items are removed while iterating.
                            foreach (var file in tssyncBackups.ToList())
                            {
                                try
                                {
                                    // Two export naming schemes are recognised. One is the
                                    // save-picker name, a prefix plus dd_MM_yyyy. The other is the
                                    // temporary sync name, a prefix plus yyyyMMdd, then "___" and
                                    // a random part. A name matching neither still gets listed,
                                    // with only the "copied" label.
                                    var filename = file.DisplayName;
                                    var displayFilename = string.Empty;
                                    if (file.DisplayName.StartsWith("TeacherStudio_Backup"))
                                    {
                                        displayFilename = DateTime.ParseExact(filename.Replace(".tssync", "").LastSeparatedPart(separators).Replace("TeacherStudio_Backup", ""), "dd_MM_yyyy", CultureInfo.InvariantCulture).ToDayString() + " - ";
                                    }
                                    if (file.DisplayName.StartsWith("teacherstudio-sync-"))
                                    {
                                        // Splitting on "___" drops the random suffix that
                                        // GetSyncFilename appends, leaving the eight date digits
                                        // for ParseExact.
                                        displayFilename = DateTime.ParseExact(filename.Replace(".tssync", "").LastSeparatedPart(separators).Replace("teacherstudio-sync-", "").Split("___", StringSplitOptions.RemoveEmptyEntries)[0], "yyyyMMdd", CultureInfo.InvariantCulture).ToDayString() + " - ";
                                    }    
                                    displayFilename += Resources.BackupReasonCopied;
                                
                                    displayFileNames.Add(displayFilename);
                                    allBackupFiles.Add(file);
                                }
                                catch (Exception)
                                {
                                    // ignored
                                }
                            }
                            var selectedIndex =  await _contentDialogService.ShowSelectionDialog(Resources.ImportExportSettingsRestoreCommand, Resources.Choose, displayFileNames);
                            // A negative index means the dialog was dismissed, and nothing is
                            // restored.
                            if (selectedIndex > -1)
                            {
                                var backup = allBackupFiles[selectedIndex];
                                await LoadBackupFromFile(backup);
                            }
                        }
                        else
                        {
                            // Shown only when a downloads folder object was returned but does not
                            // exist on disk.
                            await _messageBoxService.ShowAsync(Resources.NoAutomaticBackupsFoundMessage, Resources.NoAutomaticBackupsFound);
                        }
                    }
                }
            }
            finally
            {
                // Runs on every path, including dismissal and exceptions, so the sync state is
                // never left held.
                _syncState.FinishSync();
            }
        }

        /// <summary>
        /// Builds the list label. It has the parsed day, the file's last write time in the default
        /// DateTime format, then " - " and a localized reason label. If parts has fewer than two
        /// entries or the date does not parse, it throws, and the caller drops that file.
        /// </summary>
        private string GetDisplayFilename(DateTime lastWriteTime, string[] parts)
        {
            var displayFilename = DateTime.ParseExact(parts[0], "yyyyMMdd", CultureInfo.InvariantCulture).ToDayString() + " " +
                                  lastWriteTime + " " + " - ";
            var reason = parts[1];
            // Each check is independent, so a reason matching none of them leaves the label ending
            // in " - ".
            if (reason.StartsWith("update"))
            {
                displayFilename += Resources.BackupReasonUpdate;
            }

            if (reason.StartsWith("daily"))
            {
                displayFilename += Resources.BackupReasonDaily;
            }

            if(reason.StartsWith("manual"))
            {
                displayFilename += Resources.BackupReasonManually;
            }

            if (reason.StartsWith("restore"))
            {
                // If Between yields a non-empty string from the parentheses, it is appended after
                // the restore label. Otherwise the label is used alone.
                var restoredFile = reason.Between("(", ")");
                if (string.IsNullOrEmpty(restoredFile))
                {
                    displayFilename += Resources.BackupReasonRestore;
                }
                else
                {
                    displayFilename += Resources.BackupReasonRestore + " " + restoredFile;
                }
            }

            // Matches either the exact forced-update reason or a reason that starts with
            // "dbupdate_from_".
            if (reason == "forcedbupdate" || reason.StartsWith("dbupdate_from_"))
            {
                displayFilename += Resources.BackupReasonForceDbUpdate;
            }

            return displayFilename;
        }

        private async Task CheckBackupFileSize(IStorageFileWrapper destinationFile)
        {
            // A size of zero is treated as an empty backup and reported to the user. Any other
            // size passes without a message.
            var size = await destinationFile.GetSizeAsync();
            if (size == 0)
            {
                await _messageBoxService.ShowAsync(Resources.BackupEmpty, Resources.BackupFailed);
            }
        }

        /// <summary>
        /// Sets the sync extension as the only choice and suggests a name built from a fixed prefix
        /// and today's date as dd_MM_yyyy, with a localized anonymized suffix when requested.
        /// LoadBackup's name parsing later recognises the unsuffixed form of this name.
        /// </summary>
        public async Task<IStorageFileWrapper> PickSyncDestFile(bool anonymize)
        {
            var filePicker = _fileSavePickerService.CreateFileSavePicker();
            filePicker.FileTypeChoices.Add(Resources.TeacherStudioBackupFile, new List<string> { ".tssync" });
            filePicker.DefaultFileExtension = ".tssync";
            filePicker.SuggestedFileName = "TeacherStudio_Backup" + DateTime.Today.ToString("dd_MM_yyyy");
            if (anonymize)
            {
                filePicker.SuggestedFileName += "_" +Resources.Anonymized;
            }
            filePicker.SettingsIdentifier = "BackupFileSavePicker";
            return await filePicker.PickSaveFileAsync();
        }

        public async Task BackupSyncFileAs(bool anonymize = false)
        {
            _logger.LogInformation("Starting backup sync file as");
            await _syncState.StartSync();
            try
            {
                using (var syncDestFile = await PickSyncDestFile(anonymize))
                {
                    // Cancelling the picker produces no file and no message. The finally block
                    // still releases the sync state.
                    if (syncDestFile != null && syncDestFile.IsValid())
                    {
                        try
                        {
                            await CreateSyncFile(anonymize, true, syncDestFile);
                        }
                        catch (Exception e)
                        {
                            // Model validation errors get their own caption. The sync state and
                            // the progress dialog are closed before the early return, and the
                            // finally block then runs as well.
                            if (e is ModelValidationException validationException)
                            {
                                await _messageBoxService.ShowAsync(string.Format(Resources.SyncUploadModelInvalidMessage, validationException.Message), Resources.SyncUploadModelInvalidCaption);
                                _syncState.FinishSync();
                                HideSyncInProgressDialog();
                                _contentDialogService.Cancel(false);
                                return;
                            }
                            // Any other failure is logged and shown with its raw message under the
                            // backup-failed caption.
                            _logger.LogError(e, "BackupSyncFileAs");
                            await _messageBoxService.ShowAsync(e.Message, Resources.BackupFailed);
                        }
                    }
                }
            }
            finally
            {
                _syncState.FinishSync();
            }
        }

        public async Task<IStorageFileWrapper> CreateSyncFile(bool anonymize, bool showFeedback, IStorageFileWrapper syncDestFile = null)
        {
            // With no destination given, a temporary file with a generated, collision-resistant
            // name is created and returned, so callers can attach or move it.
            if (syncDestFile == null)
            {
                using (var tempFolder = await _storageService.GetTemporaryFolder())
                {
                    GetSyncFilename(anonymize, out var syncFilename);
                    syncDestFile = await tempFolder.CreateFileAsync(syncFilename, CreationCollisionOption.ReplaceExisting);
                }
            }
            _logger.LogInformation("CreateSyncFile " + syncDestFile.Name + " started. Anonymize: " + anonymize);
            // The data service exports the current data into a folder. That folder is disposed in
            // the finally block whether or not archiving succeeds.
            var syncSourceFolder = await _dataService.CreateSyncFiles(anonymize);
            try
            {
                await BackupSyncFile(syncSourceFolder, syncDestFile, anonymize, showFeedback);
                return syncDestFile;
            }
            finally
            {
                syncSourceFolder?.Dispose();
            }
        }

        private async Task BackupSyncFile(IStorageFolderWrapper syncSourceFolder, IStorageFileWrapper syncDestFile, bool anonymize, bool showFeedback)
        {
            _logger.LogInformation("BackupSyncFile started. Anonymize: " + anonymize);
            // Metadata is written into the source folder before zipping, so every archive carries
            // it. ImportCheckMetadata reads it back on restore.
            await WriteMetaData(syncSourceFolder);
            _syncState.SetSyncStep(Resources.SyncStepCompressData);
            GetSyncFilename(anonymize, out _);

            _logger.LogInformation("Zipping sync source folder...");
            // From here the archive lives in the zip stream, so the source folder can be deleted.
            // A failed delete is ignored.
            var zipStream = await syncSourceFolder.ZipToStream();

            try
            {
                try
                {
                    await syncSourceFolder.DeleteAsync();
                }
                catch (Exception)
                {
                    // ignored
                }
                _syncState.SetSyncStep(Resources.SyncStepEncryptData);
                _logger.LogInformation("Encrypting sync file...");
                using (var destinationStream = await syncDestFile.OpenStreamForWriteAsync())
                {
                    var data = new byte[zipStream.Length];
                    // ReadExactlyAsync fills the whole buffer or throws at end of stream, so the
                    // encrypted output always covers the full archive.
                    await zipStream.ReadExactlyAsync(data, 0, (int)zipStream.Length);
                    // Sync archives always use the password decrypted with the device Id.
                    // DecryptBackup and LoadBackupFile use the same key to read them back.
                    var password = _encryptionService.Decrypt(_settingsService.Id, _settingsService.SyncPassword);
                    var destinationBytes = _encryptionService.Encrypt(password, data);
                    await destinationStream.WriteAsync(destinationBytes, 0, destinationBytes.Length);
                }

                // The size check runs only when feedback is wanted. A zero-byte result shows the
                // empty-backup message instead of the success toast.
                if (showFeedback && await CheckValidFileSize(syncDestFile))
                {
                    _toastService.Show(Resources.BackupSuccessfull, ToastDuration.Short);
                    _logger.LogInformation("Backup successful");
                }
            }
            finally
            {
                if (zipStream != null)
                {
                    await zipStream.DisposeAsync();
                }
            }
        }

        private static void GetSyncFilename(bool anonymize, out string syncFilename)
        {
            // The result has the form of a fixed prefix, yyyyMMdd, "___", then
            // Path.GetRandomFileName with its dot removed (11 random characters), then an optional
            // anonymized suffix and ".tssync". LoadBackup splits these names on "___".
            syncFilename = "teacherstudio-sync-" + DateTime.Today.ToString("yyyyMMdd") 
                                                                    + "___" + Path.GetRandomFileName().Replace(".", "");
            if (anonymize)
            {
                syncFilename += "_" + Resources.Anonymized;
            }

            syncFilename += ".tssync";
        }

        private async Task<IStorageFileWrapper> PrepareSyncFileWithFriendlyName(string name)
        {
            // A fresh random subfolder lets the file use the readable subject as its name without
            // clashing with earlier exports of the same day.
            var syncSubfolder = await (await _storageService.GetTemporaryFolder()).CreateFolderAsync(Path.GetRandomFileName());
            var fileName = name + ".tssync";
            return await syncSubfolder.CreateFileAsync(fileName, CreationCollisionOption.ReplaceExisting);
        }

        public async Task SendSyncFile(bool anonymize)
        {
            // A running operation is not waited for. The call simply does nothing.
            if (_syncState.IsSyncInProgress)
            {
                return;
            }
            await _syncState.StartSync();
            try
            {
                // The same text is the attachment file name and the mail subject, so the recipient
                // sees a dated, readable name.
                var subject = GetSyncFileSubjectForSharing(anonymize);
                var friendlyFile = await PrepareSyncFileWithFriendlyName(subject);
                var syncFile = await CreateSyncFile(anonymize, true, friendlyFile);
                await _emailService.Send(subject, Resources.SendBackupMailBody, syncFile);
            }
            finally
            {
                _syncState.FinishSync();
            }
        }

        public async Task ShareSyncFile(bool anonymize)
        {
            if (_syncState.IsSyncInProgress)
            {
                return;
            }
            await _syncState.StartSync();
            try
            {
                var subject = GetSyncFileSubjectForSharing(anonymize);
                var friendlyFile = await PrepareSyncFileWithFriendlyName(subject);
                var syncFile = await CreateSyncFile(anonymize, true, friendlyFile);
                // Same flow as SendSyncFile, except the file goes to the platform share service
                // with the share body text.
                await _shareFileService.ShareFile(syncFile, subject, Resources.ShareBackupBody);
            }
            finally
            {
                _syncState.FinishSync();
            }
        }

        private string GetSyncFileSubjectForSharing(bool anonymize)
        {
            // The date uses dd_MM_yyyy here, and the anonymized marker is joined with " - ",
            // unlike the "_" used by the save picker.
            var subject = "TeacherStudio_Backup"+ DateTime.Today.ToString("dd_MM_yyyy");
            if (anonymize)
            {
                subject += " - " + Resources.Anonymized;
            }
            return subject;
        }

        private async Task WriteMetaData(IStorageFolderWrapper folder)
        {
            // The protocol and data model versions written here are what a restoring app compares
            // against its own constants before it accepts the archive.
            var metaDataObj = new MetaData
            {
                protocolVersion = DataConstants.ProtocolVersion,
                appVersion = _applicationInfoService.GetApplicationVersion(),
                datamodelVersion = DataConstants.DataModelVersion,
                deviceName = _applicationInfoService.GetDeviceName(),
                appName = _applicationInfoService.GetAppName(),
                timestamp = DateTime.Now
            };
            // The source-generated serializer context is used for both writing and reading, so the
            // two sides share one JSON shape.
            var metaData = System.Text.Json.JsonSerializer.Serialize(metaDataObj, MetaDataSerializerContext.Default.MetaData);
            await folder.WriteTextAsync("metadata", metaData);
        }

        private async Task<bool> CheckValidFileSize(IStorageFileWrapper destinationFile)
        {
            // Returns false and shows the empty-backup message for a zero-byte file. The caller
            // then skips its success toast.
            var size = await destinationFile.GetSizeAsync();
            if (size == 0)
            {
                await _messageBoxService.ShowAsync(Resources.BackupEmpty, Resources.BackupFailed);
                return false;
            }
            return true;
        }

        public async Task LoadBackupFrom()
        {
            await _syncState.StartSync();
            try
            {
                var openPicker = _fileOpenPickerService.CreateFileOpenPicker();
                // The pattern list covers both backup kinds. The uniform type identifier is used
                // for picker filtering on Apple platforms.
                var backupFileType = new FilePickerFileType("TeacherStudio-Backup")
                {
                    Patterns = new[] { "*.teacherstudio", "*.tssync"},
                    AppleUniformTypeIdentifiers = new[] { "com.drateto.teacherstudio.backup" },
                };
                openPicker.FileTypeFilters.Add(backupFileType); // Set mime type for Android
                var properties = new Dictionary<string, object>
                {
                    { "sender", GetType().ToString() }
                };
                // The properties dictionary passes this class's type name to the picker as
                // "sender".
                var importFile = await openPicker.PickSingleFileAsync(properties);
                if (importFile != null && importFile.IsValid())
                {
                    var srcStream = await importFile.OpenStreamForReadAsync();
                    try
                    {
                        // Copy src stream of type import to type temp file. Otherwise Directorypathname is not valid for MCS shareTargets.
                        var destFile = await (await _storageService.GetTemporaryFolder()).CreateFileAsync(Path.GetRandomFileName() + importFile.Name, CreationCollisionOption.ReplaceExisting);
                        var destStream = await destFile.OpenStreamForWriteAsync();
                        try
                        {
                            var data = new byte[srcStream.Length];
                            await srcStream.ReadAsync(data, 0, (int)srcStream.Length);
                            if (destStream != null)
                            {
                                await destStream.WriteAsync(data);
                            }
                        
                            await destStream.FlushAsync();
                            destStream.Dispose();
                            // Called only after the copy is flushed and closed, so the restore
                            // reads a complete file.
                            await LoadBackupFromFile(destFile);
                        }
                        finally
                        {
                            if (destStream != null)
                            {
                                await destStream.DisposeAsync();
                            }
                        }
                    }
                    finally
                    {
                        if (srcStream != null)
                        {
                            await srcStream.DisposeAsync();
                        }
                    }
                }
            }
            finally
            {
                _syncState.FinishSync();
            }
        }

        /// <summary>
        /// Separator passed to LastSeparatedPart when names of listed backup files are parsed.
        /// </summary>
        private static readonly char[] separators = { '/' };

        private void HideSyncInProgressDialog()
        {
            // Cancel with no argument closes whatever content dialog is open, including the
            // progress dialog opened by ShowSyncInProgressDialog.
            _contentDialogService.Cancel();
        }
        
        public void ShowSyncInProgressDialog()
        {
            var vm = IoC.GetService<SyncSettingsViewModel>();
            // The returned task is discarded so the dialog stays open while work continues.
            // HideSyncInProgressDialog closes it later.
            _ = _contentDialogService.ShowAsync(vm, Resources.SyncInProgressCaption, "SyncInProgressDialogTemplate", string.Empty, null, string.Empty, null, null, null, String.Empty );
        }
        
        /// <summary>
        /// This is called on local file restore or file association
        /// </summary>
        public async Task LoadBackupFromFile(IStorageFileWrapper importFile)
        {
            // The progress dialog covers the whole restore and is closed in the finally block,
            // even when the restore fails.
            ShowSyncInProgressDialog();
            try
            {
                // The choice is made only by suffix. A name ending in neither extension does
                // nothing apart from showing and hiding the dialog.
                if (importFile.Name.EndsWith(".tssync"))
                {
                    await RestoreLocalSyncFile(importFile);
                }
                if (importFile.Name.EndsWith(".teacherstudio"))
                {
                    await LoadBackupFile(importFile);
                }
            }
            finally
            {
                HideSyncInProgressDialog();
            }
        }

        private async Task RestoreLocalSyncFile(IStorageFileWrapper storageFile)
        {
            _logger.LogInformation("RestoreLocalSyncFile started.");
            using (var temporaryFolder = await _storageService.GetTemporaryFolder())
            {
                // Extract looks files up by name inside the temporary folder, so the import is
                // first copied there under a random name.
                var filename = "localsync" + Path.GetRandomFileName();
                await storageFile.CopyAsync(temporaryFolder, filename);
                await Extract(filename, true);
            }
        }

        /// <summary>
        /// Runs the steps in order: decrypt, unzip, check metadata, delete the decrypted zip, then
        /// import. Failed decryption or a refused metadata check returns early after the helper has
        /// shown its message. Passing false for userConfirmation skips the yes/no prompt.
        /// </summary>
        public async Task Extract(string syncFilename, bool userConfirmation)
        {
            using (var temporaryFolder = await _storageService.GetTemporaryFolder())
            {
                var unsyncFolder = await temporaryFolder.CreateFolderAsync("unsyncFolder" + Path.GetRandomFileName());
                using (var syncFile = await temporaryFolder.GetFileAsync(syncFilename))
                using (var unsyncFile = await temporaryFolder.CreateFileAsync("unsync" + Path.GetRandomFileName(), CreationCollisionOption.ReplaceExisting))
                {
                    _syncState.SetSyncStep(Resources.SyncStepDecryptData);
                    // After a failed decryption the unsync file stays empty and nothing is
                    // unzipped or imported.
                    if (!await DecryptBackup(syncFile, unsyncFile))
                    {
                        return;
                    }

                    _syncState.SetSyncStep(Resources.SyncStepDecompressData);
                    await unsyncFile.UnzipToFolder(unsyncFolder);

                    _syncState.SetSyncStep(Resources.SyncStepVerifyData);
                    var (result, metaData) = await ImportCheckMetadata(unsyncFolder, userConfirmation);
                    if (!result)
                    {
                        return;
                    }

                    try
                    {
                        // The decrypted zip is no longer needed once it has been unpacked. A
                        // failed delete is only logged.
                        await unsyncFile.DeleteAsync();
                    }
                    catch (Exception e)
                    {
                        _logger.LogInformation(e, "Sync - Download - unsyncFile.DeleteAsync()");
                    }

                    _syncState.SetSyncStep(Resources.SyncStepImportData);
                    // LastSyncDate and the restore notification are updated only when the data
                    // service reports success.
                    if (await _dataService.RestoreFromSyncFolder(unsyncFolder, metaData))
                    {
                        _settingsService.LastSyncDate = DateTime.UtcNow;
                        _syncState.FileRestore();
                    }
                }
            }
        }

        /// <summary>
        /// Returns false after showing the decryption-failed message for any error, including an
        /// empty derived password. The caught exception is discarded, and the destination file
        /// stays unwritten in that case.
        /// </summary>
        private async Task<bool> DecryptBackup(IStorageFileWrapper syncFile, IStorageFileWrapper unsyncFile)
        {
            using (var sourceStream = await syncFile.OpenStreamForReadAsync())
            {
                using (var destinationStream = await unsyncFile.OpenStreamForWriteAsync())
                {
                    var data = new byte[sourceStream.Length];
                    await sourceStream.ReadAsync(data, 0, (int) sourceStream.Length);
                    byte[] destinationBytes = null;
                    try
                    {
                        var password = _encryptionService.Decrypt(_settingsService.Id, _settingsService.SyncPassword);
                        if (string.IsNullOrEmpty(password))
                        {
                            throw new DecryptionException(new NotSupportedException("Import: Empty legacy password"));
                        }
                        destinationBytes = _encryptionService.Decrypt(password, data);
                    }
                    catch (Exception e)
                    {
                        _ = e;
                        await _messageBoxService.ShowAsync(Resources.RestoreSyncDecryptionNotPossibleMessage, Resources.RestoreSyncDecryptionNotPossibleCaption);
                        return false;
                    }

                    await destinationStream.WriteAsync(destinationBytes, 0, destinationBytes.Length);
                }
            }

            return true;
        }

        private async Task<(bool, MetaData)> ImportCheckMetadata(IStorageFolderWrapper unsyncFolder, bool userConfirmation)
        {
            // The metadata text is decoded with the encoding from the API contract service before
            // it is deserialized.
            var encoding = _apiContractService.GetSupportedEncoding();
            var metaDataFile = await unsyncFolder.GetFileAsync("metadata");
            var metaDataText = await metaDataFile.GetString(encoding);
            var metadata = System.Text.Json.JsonSerializer.Deserialize(metaDataText, MetaDataSerializerContext.Default.MetaData);
            // Archives from a newer protocol are refused, while equal or older versions are
            // accepted. For example, an archive with protocol 5 is rejected by an app at protocol
            // 4.
            if (metadata.protocolVersion > DataConstants.ProtocolVersion)
            {
                await _messageBoxService.ShowAsync(Resources.RestoreSyncNotPossibleWrongProtocolVersionMessage, Resources.RestoreSyncNotPossibleWrongProtocolVersionCaption);
                return (false, null);
            }

            // The same rule applies to the data model version. Older data models are allowed
            // because the data service's restore receives the metadata along with the folder.
            if (metadata.datamodelVersion > DataConstants.DataModelVersion)
            {
                await _messageBoxService.ShowAsync(Resources.RestoreSyncNotPossibleWrongDataModelVersionMessage, Resources.RestoreSyncNotPossibleWrongDataModelVersionCaption);
                return (false, null);
            }
            if (userConfirmation)
            {
                // The prompt shows when the archive was created (day string, year and hh:mm of the
                // stored local timestamp), and the title names the source device. Answering No
                // cancels the import.
                if (await _messageBoxService.ShowAsync(string.Format(Resources.SyncFileConfirmationMessage, metadata.timestamp.ToDayString(false) + " " + metadata.timestamp.Year + " " + metadata.timestamp.TimeOfDay.ToString("hh\\:mm")),
                        string.Format(Resources.SyncFileConfirmationTitle, metadata.deviceName), MessagingButtons.YesNo) == MessagingResult.No)
                {
                    return (false, null);
                }
            }
            return (true, metadata);
        }

        private async Task<bool> LoadBackupFile(IStorageFileWrapper importFile)
        {
            _logger.LogInformation("LoadBackupFile started.");
            if (importFile == null)
            {
                return false;
            }

            // The security copy gets a random name in the local folder. securityCopyPending
            // records that the database file may already be changed while the copy exists, so the
            // outer catch knows to restore it.
            var securityCopy = "seccopy_" + Path.GetRandomFileName();
            var securityCopyPending = false;
            try
            {
                var timestamp = await importFile.GetLastWriteTime();
                if(await _messageBoxService.ShowAsync(string.Format(Resources.SyncFileConfirmationMessage, timestamp.ToDayString(false) + " " + timestamp.TimeOfDay.ToString("hh\\:mm")),
                       Resources.ImportExportSettingsRestoreTitle, MessagingButtons.YesNo) == MessagingResult.No)
                {
                    return false;   
                }

                // A restore-reason backup of the current database is made before anything is
                // overwritten. The one-second delay comes before the connection is closed.
                await BackupDbFile(BackupReason.Restore, false);
                await Task.Delay(1000); //wait a bit so that backups are in different directories
                await _dataService.CloseConnection();
                int? oldSchemaVersion = null;
                using (var localFolder = await _storageService.GetLocalFolder())
                using (var dbFile = await localFolder.GetFileAsync(_dataService.DBName))
                {                   
                    // Copy current file as security copy
                    await dbFile.CopyAsync(localFolder, securityCopy);
                    securityCopyPending = true;
                                
                    _syncState.SetSyncStep(Resources.SyncStepDecryptData);
                    using (var sourceStream = await importFile.OpenStreamForReadAsync())
                    {
                        using (var destinationStream = await dbFile.OpenStreamForWriteAsync())
                        {
                            var data = new byte[sourceStream.Length];
                            await sourceStream.ReadAsync(data, 0, (int) sourceStream.Length);

                            byte[] destinationBytes;
                            try
                            {
                                var password = _encryptionService.Decrypt(_settingsService.Id, _settingsService.SyncPassword);
                                if (string.IsNullOrEmpty(password))
                                {
                                    throw new NotSupportedException("LoadBackupFile: Empty legacy password");
                                }
                                destinationBytes = _encryptionService.Decrypt(password, data);
                            }
                            catch (Exception e)
                            {
                                // Only decryption failures, or a missing stored password, take
                                // this path. The stream is closed before RestoreSecurityCopy
                                // copies over the same file, and the data is then reopened and
                                // reloaded.
                                if (e is DecryptionException or CryptographicException || string.IsNullOrEmpty(_settingsService.SyncPassword))
                                {
                                    await _messageBoxService.ShowAsync(Resources.RestoreBackupDecryptionNotPossibleMessage, Resources.RestoreBackupDecryptionNotPossibleCaption);
                                    // Tells the shared sync state that decryption failed.
                                    _syncState.DecryptionFailed();
                                    await destinationStream.FlushAsync(); //needed to un-double-lock the database file
                                    await destinationStream.DisposeAsync();
                                    await RestoreSecurityCopy(securityCopy);
                                    securityCopyPending = false;
                                    await _dataService.OpenConnection();
                                    await _dataService.LoadInMemory();
                                    return false;
                                }
                                // Other errors reach the outer catch. There the database file may
                                // already be truncated and is replaced by the security copy.
                                throw;
                            }

                            // The import step is shown only after decryption has succeeded, just
                            // before the decrypted bytes overwrite the database file.
                            _syncState.SetSyncStep(Resources.SyncStepImportData);
                            await destinationStream.WriteAsync(destinationBytes, 0, destinationBytes.Length);

                            await destinationStream.FlushAsync();
                            destinationStream.Dispose();

                            await sourceStream.FlushAsync();
                            sourceStream.Dispose();
                        }
                    }
                }
                
                // From here the outer catch no longer restores the copy. The catch just below
                // handles a failed load by restoring the copy itself.
                securityCopyPending = false;
                await _dataService.OpenConnection();
                try
                {
                    // Loading the new data is the first real test of the restored file. If it
                    // throws, the original database is put back and reloaded.
                    await _dataService.LoadInMemory();
                    _syncState.FileRestore();
                }
                catch (Exception e)
                {
                    // Restore original dataFile on exception.
                    await RestoreSecurityCopy(securityCopy);
                    await _dataService.OpenConnection();
                    await _dataService.LoadInMemory();
                    await _messageBoxService.ShowAsync(e.Message, Resources.RestoreFailed);
                    return false;
                }
                
                // The schema version of the imported database is read before UpdateDB, so
                // migration starts from that version. The data is then loaded again after the
                // update.
                oldSchemaVersion = _dataService.DetermineDataModelVersion();
                _logger.LogInformation($"Imported database version: {oldSchemaVersion}");
                await _dataService.UpdateDB(null, true, oldSchemaVersion);
                await _dataService.LoadInMemory();
            }
            catch (Exception exception)
            {
                // If the security copy is still pending, it is restored before the connection is
                // reopened, so the app continues with its previous database.
                await _messageBoxService.ShowAsync(exception.Message, Resources.RestoreFailed);
                if (securityCopyPending)
                {
                    await RestoreSecurityCopy(securityCopy);
                }
                await _dataService.OpenConnection();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Closes the connection, replaces the database file with the security copy and deletes the
        /// copy. Callers reopen the connection themselves afterwards.
        /// </summary>
        private async Task RestoreSecurityCopy(string securityCopy)
        {
            await _dataService.CloseConnection();
            using (var localFolder = await _storageService.GetLocalFolder())
            using(var dbFile = await localFolder.GetFileAsync(_dataService.DBName))
            using (var secFile = await localFolder.GetFileAsync(securityCopy))
            {
                await secFile.CopyAndReplaceAsync(dbFile);
                await secFile.DeleteAsync();
            }
        }
    }
}
