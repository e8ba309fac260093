/*
 * One contract for cloud drives. It covers sign-out, quota and user name queries, folder lookup
 * and creation, and uploading, downloading, listing, renaming and deleting files. Transfers report
 * progress through the two events and accept an optional CancellationTokenSource. Folder results
 * are raw nullable JSON elements, while file results are CloudFile objects or storage wrappers.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;

namespace ServiceInterfaces.Cloud
{
    public interface ICloudDriveService : ICloudProvider
    {
        /// <summary>
        /// Progress for downloads and uploads comes through these events, so handlers must be
        /// attached before a transfer starts to receive its updates.
        /// </summary>
        event EventHandler<TransferProgressChangedEventArgs> DownloadProgressChanged;
        event EventHandler<TransferProgressChangedEventArgs> UploadProgressChanged;

        /// <summary>
        /// Folder results are JSON elements returned as they are; the nullable type lets an
        /// implementation return null instead of an element.
        /// </summary>
        Task<JsonElement?> CreateFolder(string name);
        Task<JsonElement?> CreateFolder(string name, string parentFolder);
        string DefaultParentFolder { get; }
        /// <summary>
        /// True when signing in goes through OAuth rather than a user name and password.
        /// </summary>
        bool IsOAuth { get; }
        string AccountDisplayName { get; }
        Task<string> UploadFile(string name, IStorageFileWrapper storageFile, string folder, CancellationTokenSource cancellationTokenSource = null);
        Task<string> UploadFile(string name, IStorageFileWrapper storageFile, CancellationTokenSource cancellationTokenSource = null);
        /// <summary>
        /// folderType picks local or temporary storage for the downloaded file, which comes back
        /// wrapped.
        /// </summary>
        Task<IStorageFileWrapper> DownloadFile(StorageFolderType folderType, string id, string name, string folder, CancellationTokenSource cancellationTokenSource = null);
        Task<IStorageFileWrapper> DownloadFile(StorageFolderType folderType, string id, string name, CancellationTokenSource cancellationTokenSource = null);
        Task<JsonElement?> GetFolder(string name, string parentFolder);
        Task<JsonElement?> GetFolder(string name);
        Task<List<JsonElement>> GetFolders(string parentFolder);
        Task<CloudFile> CheckIfNewestFileIsOlderThan(string folder, string fileExtension, string filePrefix, DateTime dateTime);
        Task<CloudFile> GetNewestFile(string parentFolder, string fileExtension, string filePrefix);
        Task<bool> PerformLogout();
        /// <summary>
        /// Finishes a browser sign-in using the state and code verifier created when it began.
        /// </summary>
        WebAuthenticationResponse ContinueLogin(Uri uri, string state, string codeVerifier);
        /// <summary>
        /// Remaining storage as an unsigned byte count.
        /// </summary>
        Task<ulong> GetQuotaBytesLeft();
        Task<string> GetUserName();
        Task DeleteFile(string fileId);
        Task RenameFile(string id, string name);
        Task<List<CloudFile>> GetFiles(string parentFolder, string fileExtension, string filePrefix = "");
    }
}
