/*
 * Declares awaitable backup, restore and sync-file operations and the reason enums they use;
 * several calls take an anonymize flag or a showFeedback flag.
 */
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ServiceInterfaces;

public enum BackupReason
{
    Daily,
    Manual,
    Update,
    Restore
}


public enum DataChangeType
{
    Add, Edit
}

public interface IBackupService
{
    /// <summary>
    /// The two overloads take the reason either as free text or as a BackupReason value.
    /// </summary>
    Task BackupDbFile(string reason, bool showFeedback);
    Task BackupDbFile(BackupReason reason, bool showFeedback);
    Task BackupSyncFileAs(bool anonymize = false);
    Task<bool> PerformDbBackupsOnInit();
    Task SendSyncFile(bool anonymize);
    Task ShareSyncFile(bool anonymize);
    Task LoadBackupFrom();
    Task LoadBackup();
    Task LoadBackupFromFile(IStorageFileWrapper importFile);
    Task Extract(string syncFilename, bool userConfirmation);
    /// <summary>
    /// The destination file is optional, defaulting to null, and the resulting file wrapper is
    /// returned.
    /// </summary>
    Task<IStorageFileWrapper> CreateSyncFile(bool anonymize, bool showFeedback, IStorageFileWrapper syncDestFile = null);
    void ShowSyncInProgressDialog();
}
