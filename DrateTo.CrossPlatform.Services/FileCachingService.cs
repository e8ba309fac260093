/*
 * Implements a key-value text cache on the storage service's cache folder. Each key is turned into
 * a file name with CleanFileName, and the value is stored as that file's text. Every operation
 * looks the folder up again through GetCacheFolder instead of holding it. Reads return an empty
 * string instead of throwing when a file or subfolder is absent or unreadable.
 */
using System;
using System.Threading.Tasks;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using System.IO;

namespace DrateTo.CrossPlatform.Services
{
    public class FileCachingService : ICachingService
    {
        private IStorageService _storageService;
        public FileCachingService(IStorageService storageService)
        {
            _storageService = storageService;
        }

        private async Task<IStorageFolderWrapper> GetCacheFolder()
        {
            return await _storageService.GetCacheFolder();
        }

        public async Task Clear()
        {
            var folder = await GetCacheFolder();
            // Empties the cache folder but keeps the folder itself.
            await EmptyFolderRecursive(folder);
        }

        /// <summary>
        /// Deletes files first, then descends into each subfolder, empties it and only then removes
        /// it, so each folder is already empty when its own delete is attempted.
        /// </summary>
        public async Task EmptyFolderRecursive(IStorageFolderWrapper folder)
        {
            var files = await folder.GetFilesAsync();
            foreach (var f in files)
            {
                await f.DeleteAsync();
            }

            var folders = await folder.GetFoldersAsync();
            foreach (var childFolder in folders)
            {
                await EmptyFolderRecursive(childFolder);

                try
                {
                    await childFolder.DeleteAsync();
                }
                catch (Exception)
                {
                    // ignore: Windows likes marking all folders as some sort of "index".
                }
            }
        }

        /// <summary>
        /// Counts only files directly in the cache folder; files in subfolders written by the
        /// folder overload of InsertText are not added.
        /// </summary>
        public async Task<ulong> GetSize()
        {
            ulong size = 0;
            var files = await (await GetCacheFolder()).GetFilesAsync();
            foreach (var f in files)
            {
                size += await f.GetSizeAsync();
            }

            return size;
        }

        public async Task Invalidate(string key)
        {
            var filename = key.CleanFileName();
            var file = await (await GetCacheFolder()).GetFileAsync(filename);
            if (file != null)
            {
                try
                {
                    await file.DeleteAsync();
                }
                catch
                {
                    
                }
            }
        }

        /// <summary>
        /// Compares the raw key with stored file names, which were produced by CleanFileName, so a
        /// prefix matches only if cleaning leaves it unchanged.
        /// </summary>
        public async Task InvalidateAllStartingWith(string key)
        {
            var files = await (await GetCacheFolder()).GetFilesAsync();
            foreach (var f in files)
            {
                if (f.Name.StartsWith(key)) await f.DeleteAsync();
            }
        }

        public async Task InsertObject(string key, string serializedValue)
        {
            await InsertText(key, serializedValue);
        }

        public async Task InsertText(string key, string text)
        {
            await (await GetCacheFolder()).WriteTextAsync(key.CleanFileName(), text);
        }

        /// <summary>
        /// Writes into a named subfolder, creating it when GetFolder reports it missing with
        /// FileNotFoundException; only the key is cleaned, not the folder name.
        /// </summary>
        public async Task InsertText(string folder, string key, string text)
        {
            IStorageFolderWrapper cacheFolder = null;
            try
            {
                cacheFolder = await (await GetCacheFolder()).GetFolder(folder);
            }
            catch (FileNotFoundException)
            {
                cacheFolder = await (await GetCacheFolder()).CreateFolderAsync(folder);
            }

            await cacheFolder.WriteTextAsync(key.CleanFileName(), text);
        }

        public async Task<string> GetText(string key)
        {
            try
            {
                var file = await (await GetCacheFolder()).GetFileAsync(key.CleanFileName());
                if (file == null)
                    return string.Empty;

                return await file.ReadTextAsync();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Any failure, including a missing subfolder, yields an empty string, so callers cannot
        /// tell an absent entry from an empty stored value.
        /// </summary>
        public async Task<string> GetText(string folder, string key)
        {
            try
            {
                var cacheFolder = await (await GetCacheFolder()).GetFolder(folder);
                try
                {
                    var file = await cacheFolder.GetFileAsync(key.CleanFileName());
                    if (file == null)
                        return string.Empty;
                    return await file.ReadTextAsync();
                }

                catch
                {
                    return string.Empty;
                }
            }
            catch
            {

            }
            
            return string.Empty;
        }
    }
}
