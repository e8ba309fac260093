/*
 * Serves file and folder access for the app through the window's Avalonia storage provider,
 * combined with System.IO. A folder request resolves a path, creates that directory on disk, then
 * asks the storage provider for it and wraps the result. Creating a file in downloads first picks
 * a final name according to the collision option, then asks the folder wrapper to create the file.
 * Local, temporary and cache folders all go through GetFolderFromPathAsync, and the cache folder
 * is the temporary one.
 */
using Avalonia.Platform;
using Avalonia.Platform.Storage;

using DrateTo.CrossPlatform;
using DrateTo.CrossPlatform.Services;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Services;

using CreationCollisionOption = DrateTo.ServiceInterfaces.CreationCollisionOption;

namespace TeacherStudio.Services;

public partial class AvaloniaStorageService : IStorageService, IDownloadFolder
{
    private readonly IApplicationInfoService _applicationInfoService;
    private readonly IAvaloniaTopLevelService _avaloniaTopLevelService;

    public AvaloniaStorageService(IApplicationInfoService applicationInfoService, IAvaloniaTopLevelService avaloniaTopLevelService)
    {
        _applicationInfoService = applicationInfoService;
        _avaloniaTopLevelService = avaloniaTopLevelService;
    }

    protected IApplicationInfoService ApplicationInfoService => _applicationInfoService;

    /// <summary>
    /// Resolves the subfolder path under downloads and returns it as a folder wrapper; the
    /// directory is created if it is missing.
    /// </summary>
    public async virtual Task<IStorageFolderWrapper?> GetDownloadsFolder(string subFolder)
    {
        var path = await GetFolderPathInDownloads(subFolder);
        return await GetFolderFromPathAsync(path);
    }

    public async Task<IStorageFileWrapper?> GetFileFromPathAsync(string path)
    {
        // A relative path (e.g. "Data/csv-import_en.csv") names a file shipped in the program folder.
        var fileUri = new Uri(Path.Combine(AppContext.BaseDirectory, path));
        // Path.Combine returns path unchanged when it is rooted, so an absolute path is used as
        // given; the provider's result is wrapped as it comes back.
        return new AvaloniaStorageFileWrapper(await _avaloniaTopLevelService.TopLevel.StorageProvider.TryGetFileFromPathAsync(fileUri));
    }

    public async Task<IStorageFolderWrapper?> GetFolderFromPathAsync(string path)
    {
        // new Uri needs an absolute path, and a relative one throws UriFormatException. The
        // directory is created before the lookup, so the provider is asked for a folder that
        // exists on disk.
        var folderUri = new Uri(path);
        Directory.CreateDirectory(path);
        var folder = await _avaloniaTopLevelService.TopLevel.StorageProvider.TryGetFolderFromPathAsync(folderUri);

        if (folder != null)
            return new AvaloniaStorageFolderWrapper(folder);

        return null;
    }

    /// <summary>
    /// Copies in 1024-byte chunks and reports the running total after each read, before that chunk
    /// is written. For example, a 2500-byte stream reports 1024, 2048 and then 2500.
    /// </summary>
    public async Task CopyStream(Stream inputStream, Stream outputStream, Action<ulong> readBytesCallback)
    {
        int totalBytesRead = 0;
        byte[] buffer = new byte[1024];
        int bytesRead;
        while ((bytesRead = await inputStream.ReadAsync(buffer, 0, buffer.Length)) > 0)
        {
            totalBytesRead += bytesRead;
            readBytesCallback((ulong)totalBytesRead);
            await outputStream.WriteAsync(buffer, 0, bytesRead);
        }
    }

    /// <summary>
    /// Returns only the file name, inserting " (n)" before the extension until no file exists at
    /// that path. If /d/report.csv and /d/report (1).csv both exist, the result is report (2).csv;
    /// a free name comes back unchanged.
    /// </summary>
    protected virtual string GetUniqueFilename(string desiredName)
    {
        string fullPath = desiredName;
        string directory = Path.GetDirectoryName(desiredName);
        string nameOnly = Path.GetFileNameWithoutExtension(desiredName);
        string extension = Path.GetExtension(desiredName);
        int count = 1;
        while (File.Exists(fullPath))
        {
            fullPath = $"{directory}/{nameOnly} ({count}){extension}";
            count++;
        }
        return new FileInfo(fullPath).Name;
    }

    /// <summary>
    /// Returns the name to create in folder, after creating the folder itself. GenerateUniqueName
    /// may change the name, FailIfExists throws when the file is already there, OpenIfExists always
    /// throws, and any other option keeps the name as given.
    /// </summary>
    protected string CreateUniqueFilenameInDownloads(string desiredName, CreationCollisionOption creationCollisionOption, string folder)
    {
        Directory.CreateDirectory(folder);

        var path = Path.Combine(folder, desiredName);

        switch (creationCollisionOption)
        {
            case CreationCollisionOption.GenerateUniqueName:
                desiredName = GetUniqueFilename(Path.Combine(folder, desiredName));
                break;
            case CreationCollisionOption.FailIfExists:
                if (File.Exists(path))
                {
                    throw new Exception($"{path} does already exist");
                }
                break;
            case CreationCollisionOption.OpenIfExists:
                throw new NotSupportedException("CreationCollisionOption.OpenIfExists not supported for Droid");
        }

        return desiredName;
    }

    /// <summary>
    /// Returns null when the downloads path is empty. Otherwise the chosen name and the same
    /// collision option are handed to the folder wrapper's CreateFileAsync.
    /// </summary>
    public async virtual Task<IStorageFileWrapper?> CreateFileInDownloads(string subFolder, string desiredName, CreationCollisionOption creationCollisionOption = CreationCollisionOption.GenerateUniqueName)
    {
        var folder = await GetFolderPathInDownloads(subFolder);
        if (string.IsNullOrEmpty(folder))
            return null;

        desiredName = CreateUniqueFilenameInDownloads(desiredName, creationCollisionOption, folder);

        var downloadFolder = await GetFolderFromPathAsync(folder);
        return await downloadFolder.CreateFileAsync(desiredName, creationCollisionOption);
    }

    /// <summary>
    /// desiredName is used as the subfolder under downloads; the returned wrapper points at the
    /// directory created there.
    /// </summary>
    public virtual async Task<IStorageFolderWrapper?> CreateFolderInDownloads(string desiredName)
    {
        string folder = await GetFolderPathInDownloads(desiredName);
        if (string.IsNullOrEmpty(folder))
            return null;
        Directory.CreateDirectory(folder);

        return await GetFolderFromPathAsync(folder);
    }

    /// <summary>
    /// Only Local and Temporary are mapped; any other folder type returns null.
    /// </summary>
    public async Task<IStorageFolderWrapper?> GetFolder(StorageFolderType folderType)
    {
        switch (folderType)
        {
            case StorageFolderType.Local:
                return await GetLocalFolder();
            case StorageFolderType.Temporary:
                return await GetTemporaryFolder();
        }

        return null;
    }

    public virtual async Task<IStorageFolderWrapper?> GetLocalFolder()
    {
        return await GetFolderFromPathAsync(GetLocalFolderPath());
    }

    public virtual async Task<IStorageFolderWrapper?> GetTemporaryFolder()
    {
        return await GetFolderFromPathAsync(GetTemporaryFolderPath());
    }

    public virtual async Task<IStorageFolderWrapper?> GetCacheFolder()
    {
        return await GetTemporaryFolder();
    }

    /// <summary>
    /// Wraps the stream together with writeBytesCallback in ProgressHttpContent; a null stream
    /// gives null.
    /// </summary>
    public System.Net.Http.StreamContent? GetProgressStreamContent(Stream? stream, Action<ulong> writeBytesCallback)
    {
        return stream is null ? null : new ProgressHttpContent(stream, writeBytesCallback);
    }

    public string GetBasePath()
    {
        return "file:///";
    }
}
