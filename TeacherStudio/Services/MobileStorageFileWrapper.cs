/*
 * Wraps a plain file path and serves each shown file operation with System.IO directly, so the
 * Avalonia base is built without a storage item. Writing and copying call
 * ExcludeFromAutomaticBackup, which does nothing here and is the hook a platform subclass
 * overrides. CreateFileWrapper lets copies keep that subclass type. Rename and GetString change
 * _path, so later calls use the new value.
 */
using Avalonia.Platform.Storage;

using DrateTo.Common;
using DrateTo.CrossPlatform;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Services;

using System.IO.Compression;
using System.Text;

namespace TeacherStudio.Services;
/// <summary>
/// File Wrapper for Mobile
/// </summary>
public partial class MobileStorageFileWrapper : AvaloniaStorageFileWrapper
{
    private string _path;

    public MobileStorageFileWrapper(string path) : base(null)
    {
        _path = path;
    }

    public override string Path => _path;
    public override string Name => System.IO.Path.GetFileName(_path);
    public override string DisplayName => System.IO.Path.GetFileNameWithoutExtension(Name);

    /// <summary>
    /// This only checks that a path is set; the file itself may not exist.
    /// </summary>
    public override bool IsValid()
    {
        return !string.IsNullOrEmpty(_path);
    }

    public virtual void ExcludeFromAutomaticBackup()
    {
    }

    /// <summary>
    /// Wraps a copy of this file; a platform subclass returns its own wrapper.
    /// </summary>
    protected virtual IStorageFileWrapper CreateFileWrapper(string path)
    {
        return new MobileStorageFileWrapper(path);
    }

    private string RemoveFilePrefix()
    {
        if (_path.StartsWith("file://"))
            return _path.Substring(7, _path.Length - 7);

        return _path;
    }

    public override Task<Stream?> OpenStreamForReadAsync()
    {
        // The caller owns and disposes the returned stream; a missing file throws
        // FileNotFoundException.
        return Task.FromResult<Stream?>(new FileStream(RemoveFilePrefix(), FileMode.Open, FileAccess.Read));
    }

    public override Task<Stream?> OpenStreamForWriteAsync()
    {
        ExcludeFromAutomaticBackup();
        // FileMode.Create truncates an existing file or creates a new one; the backup hook runs
        // before the file is opened.
        return Task.FromResult<Stream?>(new FileStream(_path, FileMode.Create, FileAccess.ReadWrite));
    }

    public override async Task<IList<string>> ReadLinesAsync()
    {
        return File.ReadAllLines(_path).ToList();
    }

    public override async Task DeleteAsync()
    {
        File.Delete(_path);
    }

    public override Task<byte[]?> ReadAllBytesAsync()
    {
        return Task.FromResult<byte[]?>(File.ReadAllBytes(_path));
    }

    public override Task<ulong> GetSizeAsync()
    {
        var fileInfo = new FileInfo(_path);
        return Task.FromResult((ulong)fileInfo.Length);
    }

    public override Task? Rename(string desiredName)
    {
        // Only the last segment of the path is replaced.
        var oldName = _path.LastSeparatedPart(new[] { '/' });
        // Keeps everything up to the old name, so /a/b/old.txt with "new.txt" becomes
        // /a/b/new.txt. File.Move throws if that name is already taken.
        var newPath = _path.Substring(0, _path.Length - oldName.Length) + desiredName;
        File.Move(_path, newPath);
        _path = newPath;
        return Task.CompletedTask;
    }

    public override async Task<string> GetString(string encoding)
    {
        // Stripping the prefix changes _path for good, so every later call sees the bare path.
        _path = RemoveFilePrefix();

        using var stream = (await OpenStreamForReadAsync()) as FileStream;
        byte[] bytes = new byte[stream.Length];
        // Reads the whole file into a buffer of its length, then decodes it with the encoding
        // named by encoding; an unknown name throws ArgumentException.
        stream.Read(bytes, 0, (int)stream.Length);

        return Encoding.GetEncoding(encoding).GetString(bytes, 0, bytes.Length);
    }

    public override Task<DateTime> GetLastWriteTime()
    {
        return Task.FromResult(File.GetLastWriteTime(_path));
    }

    public override async Task<IStorageFileWrapper?> CopyAsync(IStorageFolderWrapper destinationFolder, string desiredNewName, bool overwrite = false)
    {
        var newPath = System.IO.Path.Combine(destinationFolder.FullPath, desiredNewName);
        File.Copy(_path, newPath, overwrite);
        // File.Copy throws IOException when the target exists and overwrite is false. The copy
        // gets its own wrapper, which is marked for backup exclusion like any written file.
        var result = CreateFileWrapper(newPath);
        result.ExcludeFromAutomaticBackup();
        return result;
    }

    public override async Task CopyAndReplaceAsync(IStorageFileWrapper? destinationFile)
    {
        // Always overwrites the destination, then lets the destination wrapper's own hook mark it.
        File.Copy(_path, destinationFile.Path, true);
        destinationFile.ExcludeFromAutomaticBackup();
    }

    public override Task<string?> ReadTextAsync()
    {
        return Task.FromResult<string?>(File.ReadAllText(_path));
    }

    public async override Task UnzipToFolder(IStorageFolderWrapper folder)
    {
        await using var stream = await OpenStreamForReadAsync();
        // Extracts the archive's entries under the folder's full path; the read stream is disposed
        // when the method ends.
        ZipFile.ExtractToDirectory(stream, folder.FullPath);
    }

    public async override Task WriteTextAsync(IEnumerable<string> lines)
    {
        // A null or empty sequence writes nothing and leaves the file as it was.
        if (lines?.Count() > 0)
        {
            File.WriteAllLines(_path, lines);
            ExcludeFromAutomaticBackup();
        }
    }

    public async override Task WriteTextAsync(string contents)
    {
        await File.WriteAllTextAsync(_path, contents);
        ExcludeFromAutomaticBackup();
    }

    public async override Task WriteTextAsync(byte[] buffer)
    {
        await File.WriteAllBytesAsync(_path, buffer);
        ExcludeFromAutomaticBackup();
    }
}
