/*
 * Hands out folder wrappers for the app's local, temporary and cache locations and for arbitrary
 * paths. It also copies or uploads streams and reports progress through byte-count callbacks.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface IStorageService
    {
        Task<IStorageFolderWrapper> GetFolder(StorageFolderType folderType);
        /// <summary>
        /// readBytesCallback receives a ulong byte count while the copy runs.
        /// </summary>
        Task CopyStream(Stream inputStream, Stream outputStream, Action<ulong> readBytesCallback);
        Task<IStorageFolderWrapper> GetTemporaryFolder();
        string GetTemporaryFolderPath();
        Task<IStorageFolderWrapper> GetCacheFolder();
        Task<IStorageFolderWrapper> GetLocalFolder();
        string GetLocalFolderPath();
        Task<IStorageFileWrapper> GetFileFromPathAsync(string path);
        Task<IStorageFolderWrapper> GetFolderFromPathAsync(string path);
        /// <summary>
        /// Wraps a stream as HttpClient StreamContent, so an upload reports the bytes written
        /// through writeBytesCallback.
        /// </summary>
        StreamContent GetProgressStreamContent(Stream stream, Action<ulong> writeBytesCallback);
        string GetBasePath();
    }
}
