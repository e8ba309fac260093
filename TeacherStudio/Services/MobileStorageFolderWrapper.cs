/*
 * Wraps a directory path and serves folder operations with System.IO, building the Avalonia base
 * without a storage item. Child folders and files are returned through CreateFolderWrapper and
 * CreateFileWrapper. New files and folders, and files fetched by name, pass through
 * ExcludeFromAutomaticBackup. These are all overridable, so a platform subclass can return its own
 * wrappers and mark paths its own way. The constructor is protected, so instances come from a
 * subclass or from CreateFolderWrapper.
 */
using Avalonia.Platform.Storage;
using System.IO.Compression;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using IStorageFile = Avalonia.Platform.Storage.IStorageFile;
using DrateTo.TeacherStudio.Services;

namespace TeacherStudio.Services;
/// <summary>
/// Folder Wrapper for Mobile
/// </summary>
public partial class MobileStorageFolderWrapper : AvaloniaStorageFolderWrapper
{
    /// <summary>
    /// The directory path that every child name is combined with.
    /// </summary>
    private string _path;

    protected MobileStorageFolderWrapper(string path) : base(null)
    {
        _path = path;
    }

    public override string FullPath => _path;
    public override string Name => System.IO.Path.GetFileName(_path);

    protected virtual void ExcludeFromAutomaticBackup(string path)
    {
    }

    /// <summary>
    /// Children are wrapped by these two; a platform subclass returns its own wrappers.
    /// </summary>
    protected virtual IStorageFolderWrapper CreateFolderWrapper(string path)
    {
        return new MobileStorageFolderWrapper(path);
    }

    protected virtual IStorageFileWrapper CreateFileWrapper(string path)
    {
        return new MobileStorageFileWrapper(path);
    }

    public override Task<bool> FileExists(string name)
    {
        var file = System.IO.Path.Combine(_path, name);
        return Task.FromResult(File.Exists(file));
    }

    public async override Task<IStorageFolderWrapper> GetFolder(string name)
    {
        // Matches name against the last '/'-separated part of each direct subdirectory; when
        // nothing matches, it throws FileNotFoundException instead of returning null.
        var path = Directory.GetDirectories(_path).FirstOrDefault(folder => folder.LastSeparatedPart(new[] { '/' }) == name);
        if (string.IsNullOrEmpty(path))
        {
            throw new FileNotFoundException();
        }
        return CreateFolderWrapper(path);
    }

    public async override Task<IReadOnlyList<IStorageFolderWrapper>> GetFoldersAsync()
    {
        return Directory.GetDirectories(_path).Select(CreateFolderWrapper).ToList();
    }

    /// <summary>
    /// filterExtension is a Directory.GetFiles search pattern such as "*.csv"; only files directly
    /// in this folder are listed.
    /// </summary>
    public async override Task<IReadOnlyList<IStorageFileWrapper>> GetFilesAsync(string filterExtension = "")
    {
        if (string.IsNullOrEmpty(filterExtension))
        {
            return Directory.GetFiles(_path).Select(CreateFileWrapper).ToList();
        }
        else
        {
            return Directory.GetFiles(_path, filterExtension).Select(CreateFileWrapper).ToList();
        }
    }

    public override Task<IStorageFileWrapper> GetFileAsync(string name)
    {
        var path = System.IO.Path.Combine(_path, name);
        // The wrapper is built first but returned only when the file exists, so a missing file
        // gives a null result. An existing file is marked for backup exclusion on each lookup.
        var result = Task.FromResult<IStorageFileWrapper>(CreateFileWrapper(path));
        if (!File.Exists(path))
        {
            return Task.FromResult<IStorageFileWrapper>(null!);
        }
        else
        {
            ExcludeFromAutomaticBackup(path);
        }
        return result;
    }

    public async override Task<IStorageFileWrapper> CreateFileAsync(
        string name,
        CreationCollisionOption creationCollisionOption = CreationCollisionOption.ReplaceExisting)
    {
        // With OpenIfExists an existing file is returned untouched; if none exists, the method
        // goes on to create it.
        if (creationCollisionOption == CreationCollisionOption.OpenIfExists)
        {
            var existing = await GetFileAsync(name);
            if (existing != null)
                return existing;
        }
        name = await HandlePossibleCollision(name, creationCollisionOption);
        var fileName = System.IO.Path.Combine(_path, name);
        var file = new FileInfo(fileName);
        // Creates any parent directories, so name may contain subfolders such as "sub/a.txt". The
        // empty write then truncates any file already at that path.
        file.Directory.Create();
        await File.WriteAllTextAsync(fileName, string.Empty);
        ExcludeFromAutomaticBackup(fileName);
        return CreateFileWrapper(fileName);
    }

    public override async Task<IStorageFileWrapper> WriteTextAsync(string filename, string contents)
    {
        // Creates the file, or overwrites it, with contents.
        var completeFileName = System.IO.Path.Combine(_path, filename);
        await File.WriteAllTextAsync(completeFileName, contents);
        ExcludeFromAutomaticBackup(completeFileName);
        return CreateFileWrapper(completeFileName);
    }

    public override bool Exists()
    {
        return Directory.Exists(_path);
    }

    public async override Task<IStorageFolderWrapper> CreateFolderAsync(string name)
    {
        var folder = System.IO.Path.Combine(_path, name);
        Directory.CreateDirectory(folder);
        ExcludeFromAutomaticBackup(folder);
        return CreateFolderWrapper(folder);
    }

    public override async Task ZipToFile(IStorageFolderWrapper folder, string filename)
    {
        // The archive is written through a file wrapper from CreateFileWrapper. The using
        // declarations dispose the archive before the stream, so the archive is finished before
        // the stream closes.
        var fileName = System.IO.Path.Combine(folder.FullPath, filename);
        await using var stream = await CreateFileWrapper(fileName).OpenStreamForWriteAsync();
        using var zip = new ZipArchive(stream, ZipArchiveMode.Create);
        // Only files directly in this folder are added, each as an entry named by its file name;
        // an empty file gets an entry with no data.
        foreach (var file in Directory.GetFiles(_path))
        {
            var fileInfo = new FileInfo(file);
            var entry = zip.CreateEntry(fileInfo.Name);
            await using var entryStream = entry.Open();
            var bytes = await System.IO.File.ReadAllBytesAsync(file);
            if (bytes.Length > 0)
                await entryStream.WriteAsync(bytes, 0, bytes.Length);
        }
        ExcludeFromAutomaticBackup(filename);
    }

    public override Task DeleteAsync()
    {
        // Deletes the folder recursively, including all of its contents.
        Directory.Delete(_path, true);
        return Task.CompletedTask;
    }
}
