using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;

namespace TeacherStudio.Services;

/// <summary>
/// The desktop has no share sheet: sharing a file opens the folder that holds it, so the user can
/// pass it on. Title and description are not used. Sharing HTML is not offered here.
/// </summary>
public class AvaloniaShareFileService : IShareFileService
{
    private readonly ILauncherService _launcherService;
    private readonly IStorageService _storageService;

    public AvaloniaShareFileService(ILauncherService launcherService, IStorageService storageService)
    {
        _launcherService = launcherService;
        _storageService = storageService;
    }

    public async Task ShareFile(IStorageFileWrapper storageFile, string title = "", string description = "")
    {
        var folder = await _storageService.GetFolderFromPathAsync(Path.GetDirectoryName(storageFile.Path)!);
        await _launcherService.LaunchFolderAsync(folder);
    }

    public void ShareFilesAndHtml(List<IStorageFileWrapper> storageFiles, string html, string title = "", string description = "", string webLink = "")
    {
        throw new NotSupportedException();
    }

    public void ShareHtml(string html, string title = "", string description = "", string webLink = "")
    {
        throw new NotSupportedException();
    }
}
