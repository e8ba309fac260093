/*
 * Extends the cloud drive contract with WebDAV operations addressed by URL strings and Uris. These
 * cover signing in with a server, user name and password, checking existence, creating folders,
 * reading modified dates, finding the newest or a newer sync file, and uploading or downloading
 * sync files.
 */
using System.Threading;
using System;
using System.Threading.Tasks;
using ServiceInterfaces.Cloud;

namespace DrateTo.ServiceInterfaces
{
    public interface IWebDavService : ICloudDriveService
    {
        Task<WebDavLoginResult> PerformWebDavLogin(string serverUrl, string username, string password, bool ignoreCertificateErrors);
        Task<bool> ExistsAsync(string url);
        /// <summary>
        /// Unlike the base CreateFolder overloads, which return JSON, this one takes a URL and
        /// returns a Uri.
        /// </summary>
        Task<Uri> CreateFolder(string url);
        Task<CloudFile> HasNewerFile(string uploadedFilename, string folder, DateTime lastSyncUpload);
        /// <summary>
        /// Returns a bool, whereas the base UploadFile returns a string, and takes the target
        /// folder as a Uri.
        /// </summary>
        Task<bool> UploadFile(string uploadedFilename, IStorageFileWrapper syncFile, Uri syncFolder, CancellationTokenSource cancellationTokenSource);
        Task<DateTime?> GetModifiedDate(string file, string folder);
        Task<DateTime?> GetModifiedDate(Uri uri, string folder);
        Task<CloudFile> GetNewestFile(string syncFolder, string syncFileExtension, string syncFilePrefix);
        Task<IStorageFileWrapper> DownloadFile(StorageFolderType storageFolderType, string folder, Uri sourcefile, string destfile, CancellationTokenSource cancellationTokenSource);
    }
}
