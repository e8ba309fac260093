/*
 * Adapts an Avalonia storage file to the app's file-wrapper interface by turning reads, writes,
 * copies and metadata queries into calls on the wrapped file's streams and properties. CopyAsync
 * creates the target through the destination folder wrapper and then fills it with
 * CopyAndReplaceAsync, and Rename builds on CopyAsync. Streams returned by the OpenStream methods
 * stay open for the caller to dispose.
 */
using DrateTo.ServiceInterfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Avalonia.Platform.Storage;
using AvaloniaStorageItem = Avalonia.Platform.Storage.IStorageItem;

namespace DrateTo.TeacherStudio.Services
{
    public class AvaloniaStorageFileWrapper : IStorageFileWrapper, IDisposable
    {
        /// <summary>
        /// The wrapped file. IsValid only checks that it is non-null, and the other members use it
        /// directly.
        /// </summary>
        private IStorageFile _storageFile;
        
        public AvaloniaStorageFileWrapper(IStorageFile storageFile)
        {
            _storageFile = storageFile;
        }

        public object StorageFile => _storageFile;

        public virtual string Name => _storageFile.Name;

        public virtual bool IsValid()
        {
            return _storageFile != null;
        }

        /// <summary>
        /// Drops only the last extension, e.g. "marks.final.xlsx" gives "marks.final".
        /// </summary>
        public virtual string DisplayName => System.IO.Path.GetFileNameWithoutExtension(_storageFile.Name);

        public virtual string Path => _storageFile.Path.LocalPath;
        public object Tag { get; set; }

        public virtual void ExcludeFromAutomaticBackup()
        {
            //not supported
        }

        /// <summary>
        /// Streams this file's bytes into the stream opened for writing on the destination, and
        /// disposes both streams once the copy completes.
        /// </summary>
        public virtual async Task CopyAndReplaceAsync(IStorageFileWrapper destinationFile)
        {
            using (var sourceStream = await _storageFile.OpenReadAsync())
            using (var destinationStream = await destinationFile.OpenStreamForWriteAsync())
                await sourceStream.CopyToAsync(destinationStream);
        }

        public virtual async Task<IStorageFileWrapper> CopyAsync(IStorageFolderWrapper destinationFolder, string desiredNewName, bool overwrite = false)
        {
            // Passes ReplaceExisting to the folder's CreateFileAsync when overwrite is true, and
            // FailIfExists otherwise.
            var creationCollisionOption = overwrite ? CreationCollisionOption.ReplaceExisting : CreationCollisionOption.FailIfExists;
            var destinationFile = await destinationFolder.CreateFileAsync(desiredNewName, creationCollisionOption);
            destinationFile.ExcludeFromAutomaticBackup();
            await CopyAndReplaceAsync(destinationFile);
            return destinationFile;
        }

        public virtual async Task DeleteAsync()
        {
            // Any exception from the delete is caught and discarded, so the call completes even
            // when the file remains.
            try
            {
                await _storageFile.DeleteAsync();
            }
            catch (Exception)
            { }
        }

        public void Dispose()
        {
            _storageFile?.Dispose();
        }

        public virtual async Task<DateTime> GetLastWriteTime()
        {
            var props = await _storageFile.GetBasicPropertiesAsync();
            // DateModified is nullable, so .Value throws when it is missing. DateTime keeps the
            // clock time and drops the offset.
            return props.DateModified.Value.DateTime;
        }

        public virtual async Task<ulong> GetSizeAsync()
        {
            var props = await _storageFile.GetBasicPropertiesAsync();
            // A missing size is reported as 0.
            return props.Size.GetValueOrDefault();
        }

        /// <summary>
        /// Reads the whole stream into a buffer sized from its Length and decodes it with the
        /// encoding the caller names, e.g. "utf-8". An unknown name makes Encoding.GetEncoding
        /// throw.
        /// </summary>
        public virtual async Task<string> GetString(string encoding)
        {
            Stream stream = await OpenStreamForReadAsync();
            byte[] buffer = new byte[stream.Length];
            stream.Read(buffer, 0, (int)stream.Length);
            return Encoding.GetEncoding(encoding).GetString(buffer, 0, buffer.Length);
        }

        public virtual async Task<Stream> OpenStreamForReadAsync()
        {
            return await _storageFile.OpenReadAsync();
        }

        public virtual async Task<Stream> OpenStreamForWriteAsync()
        {
            return await _storageFile.OpenWriteAsync();
        }

        /// <summary>
        /// Collects lines with their terminators stripped. An empty file gives an empty list.
        /// </summary>
        public virtual async Task<IList<string>> ReadLinesAsync()
        {
            var result = new List<string>();

            using (var stream = await _storageFile.OpenReadAsync())
            using (var reader = new StreamReader(stream))
            {
                while (!reader.EndOfStream)
                {
                    var line = await reader.ReadLineAsync();
                    result.Add(line);
                }
            }

            return result;
        }

        public virtual async Task<string> ReadTextAsync()
        {
            using (var stream = await _storageFile.OpenReadAsync())
            using (var reader = new StreamReader(stream))
                return await reader.ReadToEndAsync();
        }

        public virtual async Task<byte[]> ReadAllBytesAsync()
        {
            using (var stream = await _storageFile.OpenReadAsync())
            using (var memoryStream = new MemoryStream())
            {
                await stream.CopyToAsync(memoryStream);
                return memoryStream.ToArray();
            }
        }

        public virtual async Task UnzipToFolder(IStorageFolderWrapper folder)
        {
            // Extracts every entry under the folder's FullPath. ZipFile throws if an entry would
            // overwrite an existing file.
            ZipFile.ExtractToDirectory(await OpenStreamForReadAsync(), folder.FullPath);
        }

        public virtual async Task WriteTextAsync(string contents)
        {
            using (var stream = await _storageFile.OpenWriteAsync())
            using (var writer = new StreamWriter(stream))
                await writer.WriteAsync(contents);
        }

        public virtual async Task WriteTextAsync(IEnumerable<string> lines)
        {
            var linesList = lines.ToList();
            // An empty sequence returns without opening the file, leaving its content as it was.
            // Otherwise each line is written followed by a newline.
            if (linesList.Any())
            {
                using (var stream = await _storageFile.OpenWriteAsync())
                using (var writer = new StreamWriter(stream))
                {
                    foreach (string line in linesList)
                        await writer.WriteLineAsync(line);
                }
            }
        }

        public virtual async Task WriteTextAsync(byte[] buffer)
        {
            using (var stream = await _storageFile.OpenWriteAsync())
                await stream.WriteAsync(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Renames by copy then delete. The copy goes into the parent folder under the new name
        /// without overwriting, then the original is deleted, and this wrapper still refers to the
        /// deleted file.
        /// </summary>
        public virtual async Task Rename(string desiredNewName)
        {
            var folder = new AvaloniaStorageFolderWrapper(await _storageFile.GetParentAsync());

            await CopyAsync(folder, desiredNewName);
            await DeleteAsync();
        }
    }
}
