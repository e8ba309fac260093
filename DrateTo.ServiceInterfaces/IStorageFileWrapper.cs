/*
 * Wraps a platform file behind one interface and exposes the native handle as an untyped object.
 * Reading, writing, copying, renaming, unzipping and deleting are all asynchronous. The wrapper is
 * disposable, so callers dispose it once done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface IStorageFileWrapper : IDisposable
    {
        object StorageFile { get; }
        string Name { get; }

        Task<DateTime> GetLastWriteTime();
        Task CopyAndReplaceAsync(IStorageFileWrapper destinationFile);
        Task<IStorageFileWrapper> CopyAsync(IStorageFolderWrapper destinationFolder, string desiredNewName, bool overwrite = false);
        Task<Stream> OpenStreamForReadAsync();
        Task<Stream> OpenStreamForWriteAsync();
        Task<string> ReadTextAsync();
        /// <summary>
        /// The encoding is passed by name as a string.
        /// </summary>
        Task<string> GetString(string encoding);
        Task UnzipToFolder(IStorageFolderWrapper folder);

        Task<IList<string>> ReadLinesAsync();
        string DisplayName { get; }
        Task<ulong> GetSizeAsync();
        Task WriteTextAsync(string contents);
        Task DeleteAsync();
        /// <summary>
        /// This overload writes raw bytes, and the overload further down writes a sequence of
        /// lines.
        /// </summary>
        Task WriteTextAsync(byte[] buffer);
        string Path { get; }
        Task Rename(string desiredNewName);
        void ExcludeFromAutomaticBackup();
        Task WriteTextAsync(IEnumerable<string> lines);
        Task<byte[]> ReadAllBytesAsync();
        bool IsValid();
    }
}
