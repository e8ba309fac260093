/*
 * Wraps a platform folder. It looks up, lists, creates and deletes files and subfolders, writes
 * text files, and zips content to a file or a stream; the native folder is exposed as an untyped
 * object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface IStorageFolderWrapper : IDisposable
    {
        Task<bool> FileExists(string name);
        Task<IStorageFolderWrapper> GetFolder(string name);
        Task<IStorageFileWrapper> GetFileAsync(string name);
        Task<IReadOnlyList<IStorageFileWrapper>> GetFilesAsync(string filterExtension = "");
        Task<IReadOnlyList<IStorageFolderWrapper>> GetFoldersAsync();

        /// <summary>
        /// An existing file with the same name is replaced unless the caller passes another
        /// collision option.
        /// </summary>
        Task<IStorageFileWrapper> CreateFileAsync(
            string name, CreationCollisionOption creationCollisionOption = CreationCollisionOption.ReplaceExisting);
        Task<IStorageFolderWrapper> CreateFolderAsync(string name);
        Task<IStorageFileWrapper> WriteTextAsync(string filename, string contents);
        Task ZipToFile(IStorageFolderWrapper folder, string filename);

        /// <summary>
        /// Returns the zip as a stream instead of writing it to a file the way ZipToFile does.
        /// </summary>
        Task<Stream> ZipToStream();
        Task DeleteAsync();

        object StorageFolder { get; }
        string Name { get; }
        string FullPath { get; }
        bool Exists();
        string Token { get; }
    }
}
