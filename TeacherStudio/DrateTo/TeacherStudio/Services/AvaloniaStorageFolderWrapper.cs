/*
 * Adapts an Avalonia storage folder to the app's IStorageFolderWrapper interface, wrapping each
 * matching child item in a new file or folder wrapper. Every lookup enumerates the folder afresh
 * through GetItemsAsync and matches on exact name, so nothing is cached between calls. File
 * creation passes through HandlePossibleCollision, which applies the collision option before
 * Avalonia creates the file, and new files and zip outputs are excluded from automatic backup. The
 * folder's files, but not its subfolders, can be packed into a zip written to another folder or
 * returned as an in-memory stream.
 */
using Avalonia.Platform.Storage;
using DrateTo.ServiceInterfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.Services
{
    public class AvaloniaStorageFolderWrapper : IStorageFolderWrapper
    {
        /// <summary>
        /// Wrapped folder; Dispose disposes it, so this wrapper owns it once constructed.
        /// </summary>
        private IStorageFolder _storageFolder;

        public AvaloniaStorageFolderWrapper(IStorageFolder storageFolder)
        {
            this._storageFolder = storageFolder;
        }

        public void Dispose()
        {
            _storageFolder?.Dispose();
        }

        /// <summary>
        /// Matches any item, file or folder alike, using case-sensitive ordinal string equality.
        /// </summary>
        public virtual async Task<bool> FileExists(string name)
        {
            await foreach (var item in _storageFolder.GetItemsAsync())
            {
                if (item.Name == name)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Only folders match, so a file with the same name is skipped; when nothing matches this
        /// throws FileNotFoundException, whereas GetFileAsync returns null.
        /// </summary>
        public virtual async Task<IStorageFolderWrapper> GetFolder(string name)
        {
            await foreach (var item in _storageFolder.GetItemsAsync())
            {
                if (item is IStorageFolder folder && item.Name == name)
                    return new AvaloniaStorageFolderWrapper(folder);
            }

            throw new FileNotFoundException();
        }

        public virtual async Task<IStorageFileWrapper> GetFileAsync(string name)
        {
            await foreach (var item in _storageFolder.GetItemsAsync())
            {
                if (item is IStorageFile file && item.Name == name)
                    return new AvaloniaStorageFileWrapper(file);
            }

            return null;
        }

        public virtual async Task<IReadOnlyList<IStorageFileWrapper>> GetFilesAsync(string filterExtension = "")
        {
            // Stripping leading asterisks turns a pattern into a suffix test, e.g. "*.txt" becomes
            // ".txt" and matches "notes.txt"; an empty filter keeps every file.
            filterExtension = filterExtension.TrimStart('*');
            var result = new List<IStorageFileWrapper>();
            await foreach (var item in _storageFolder.GetItemsAsync())
            {
                if (item is IStorageFile file)
                {
                    if (string.IsNullOrEmpty(filterExtension) || item.Name.EndsWith(filterExtension))
                    {
                        result.Add(new AvaloniaStorageFileWrapper(file));
                    }
                }
            }

            return result;
        }
        
        public virtual async Task<IReadOnlyList<IStorageFolderWrapper>> GetFoldersAsync()
        {
            var result = new List<IStorageFolderWrapper>();
            await foreach (var item in _storageFolder.GetItemsAsync())
            {
                if (item is IStorageFolder folder)
                {
                    result.Add(new AvaloniaStorageFolderWrapper(folder));
                }
            }

            return result;
        }
        
        /// <summary>
        /// Returns the name to create under; with OpenIfExists the same name comes back, though
        /// CreateFileAsync returns an existing file of that name before reaching here.
        /// </summary>
        protected async Task<string> HandlePossibleCollision(string name, CreationCollisionOption creationCollisionOption)
        {
            // SingleOrDefault throws if more than one file carries the name; only files are
            // checked, so a folder with this name is not treated as a collision.
            var existingFile = (await GetFilesAsync()).SingleOrDefault(f => f.Name == name);
            if (existingFile != null)
            {
                switch (creationCollisionOption)
                {
                    case CreationCollisionOption.OpenIfExists:
                        break;
                    case CreationCollisionOption.GenerateUniqueName:
                        // Inserts before the extension, so "a.txt" becomes "a_<guid>.txt".
                        name = $"{Path.GetFileNameWithoutExtension(name)}_{Guid.NewGuid()}{Path.GetExtension(name)}";
                        break;
                    case CreationCollisionOption.ReplaceExisting:
                        // Deleting first frees the name so the creation that follows does not meet
                        // the old file.
                        await existingFile.DeleteAsync();
                        break;
                    case CreationCollisionOption.FailIfExists:
                        throw new IOException("File already exists");
                    default:
                        throw new ArgumentOutOfRangeException(nameof(creationCollisionOption), creationCollisionOption, null);
                }
            }

            return name;
        }

        public virtual async Task<IStorageFileWrapper> CreateFileAsync(string name, CreationCollisionOption creationCollisionOption = CreationCollisionOption.ReplaceExisting)
        {
            // An existing file is returned as is, skipping the backup exclusion below; a missing
            // file falls through to normal creation.
            if (creationCollisionOption == CreationCollisionOption.OpenIfExists)
            {
                var existing = await GetFileAsync(name);
                if (existing != null)
                    return existing;
            }
            name = await HandlePossibleCollision(name, creationCollisionOption);
            // Uses the name from HandlePossibleCollision, which may carry the generated suffix.
            var createdFile = new AvaloniaStorageFileWrapper(await _storageFolder.CreateFileAsync(name));
            createdFile.ExcludeFromAutomaticBackup();
            return createdFile;
        }

        public virtual async Task<IStorageFolderWrapper> CreateFolderAsync(string name)
        {
            return new AvaloniaStorageFolderWrapper(await _storageFolder.CreateFolderAsync(name));
        }

        public virtual async Task<IStorageFileWrapper> WriteTextAsync(string filename, string contents)
        {
            // Relies on the default ReplaceExisting, so any previous file is deleted and recreated
            // before the text is written.
            var file = await CreateFileAsync(filename);
            await file.WriteTextAsync(contents);
            return file;
        }

        public virtual async Task ZipToFile(IStorageFolderWrapper folder, string filename)
        {
            // The zip is created in the target folder with the default ReplaceExisting option,
            // while its entries come from this folder's files.
            var zipFile = await folder.CreateFileAsync(filename);
            await using (var zipStream = await zipFile.OpenStreamForWriteAsync())
            {
                using (var zip = new ZipArchive(zipStream, ZipArchiveMode.Create))
                {
                    var files = await GetFilesAsync();
                    foreach (var file in files)
                    {
                        var zipFileEntry = zip.CreateEntry(file.Name);
                        await using var entryStream = zipFileEntry.Open();
                        var data = await file.ReadAllBytesAsync();
                        // An empty file still gets an entry; only the write of its bytes is
                        // skipped.
                        if (data.Length > 0)
                        {
                            entryStream.Write(data, 0, data.Length);
                        }
                    }
                }
            }

            // Runs after both using blocks close, so the archive is complete when the file is
            // marked.
            zipFile.ExcludeFromAutomaticBackup();
        }

        public async Task<Stream> ZipToStream()
        {
            var stream = new MemoryStream();
            var files = await GetFilesAsync();
            // leaveOpen is true so disposing the archive, which finishes writing it, leaves the
            // MemoryStream open for the caller.
            using (var zipArchive = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                foreach (var file in files)
                {
                    var zipArchiveFile = zipArchive.CreateEntry(file.Name);
                    await using (var entryStream = zipArchiveFile.Open())
                    {
                        var fileContents = await file.ReadAllBytesAsync();
                        using (var fileToCompressStream = new MemoryStream(fileContents))
                        {
                            await fileToCompressStream.CopyToAsync(entryStream);
                        }
                    }
                }
            }

            // Rewinds so the caller reads the zip from its first byte.
            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }

        public virtual async Task DeleteAsync() {
            try {
                await _storageFolder.DeleteAsync();
            }
            catch (Exception) {
                // If the Avalonia delete throws, falls back to recursively deleting the folder's
                // local path on disk.
                Directory.Delete(_storageFolder.TryGetLocalPath(), true);
            }
        }
        
        public object StorageFolder => _storageFolder;
        public virtual string Name => _storageFolder.Name;
        public virtual string FullPath
        {
            get
            {
                var prefix = OperatingSystem.IsWindows() ? "file:///" : "file://";
                return $"{_storageFolder.Path}".Replace(prefix, "");
            }
        }
        /// <summary>
        /// Only reports whether a folder was supplied, not whether it still exists on disk.
        /// </summary>
        public virtual bool Exists()
        {
            return _storageFolder != null;
        }

        /// <summary>
        /// The token is the same scheme-stripped path that FullPath returns.
        /// </summary>
        public string Token => this.FullPath;
    }
}
