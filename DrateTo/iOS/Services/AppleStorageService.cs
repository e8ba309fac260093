/*
 * Supplies storage locations on Apple platforms on top of the Avalonia storage service. The
 * downloads area is always the MyDocuments folder, which on iOS is the app's Documents directory.
 * On iOS the local folder is the Resources special folder and temp is a temp subfolder of it.
 * Elsewhere they sit under ApplicationData/TeacherStudio or come from the base class. Folders and
 * files it creates on iOS get the skip-backup attribute so device backups leave them out, and
 * results are handed out as iOS wrappers.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;
using Foundation;
using TeacherStudio.Avalonia.Services;
using Directory = System.IO.Directory;

namespace DrateTo.iOS.Services;

public class AppleStorageService : AvaloniaStorageService
{
    public AppleStorageService(IApplicationInfoService applicationInfoService, IAvaloniaTopLevelService avaloniaTopLevelService) : base(applicationInfoService, avaloniaTopLevelService)
    {
    }
    
    public void ExcludeFromAutomaticBackup(string path)
    {
        // Only iOS gets the attribute; on any other platform this method does nothing.
        if (OperatingSystem.IsIOS())
        {
            NSFileManager.SetSkipBackupAttribute(path, true);
        }
    }

    public override async Task<IStorageFolderWrapper> GetDownloadsFolder(string subFolder)
    {
        return new iOsStorageFolderWrapper(await GetFolderPathInDownloads(subFolder));
    }

    public override async Task<string> GetFolderPathInDownloads(string subFolder)
    {
        // There is no Downloads folder for an iOS app, so MyDocuments, the Documents directory,
        // stands in for it.
        var downloadsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        // An empty or null subFolder returns the root folder itself, which is never marked here.
        if(!string.IsNullOrEmpty(subFolder))
        {
            var finalPath = System.IO.Path.Combine(downloadsPath, subFolder);
            // Only a newly created subfolder is marked for backup exclusion; an existing one is
            // returned as it is.
            if(!Directory.Exists(finalPath))
            {
                Directory.CreateDirectory(finalPath);
                ExcludeFromAutomaticBackup(finalPath);
            }
            return finalPath;
        }

        return downloadsPath;
    }

    protected override string GetUniqueFilename(string desiredName)
    {
        // Whatever name the base chooses is marked before it is returned.
        var path = base.GetUniqueFilename(desiredName);
        ExcludeFromAutomaticBackup(path);
        return path;
    }

    public override async Task<IStorageFileWrapper> CreateFileInDownloads(string subFolder, string desiredName, CreationCollisionOption creationCollisionOption = CreationCollisionOption.GenerateUniqueName)
    {
        if (OperatingSystem.IsIOS())
        {
            var location = await GetFolderPathInDownloads(subFolder);
            if (string.IsNullOrEmpty(location))
            {
                return null;
            }

            // The collision option decides the final file name inside location. This method only
            // builds and marks the path and wraps it.
            desiredName = CreateUniqueFilenameInDownloads(desiredName, creationCollisionOption, location);
            
            var path = System.IO.Path.Combine(location, desiredName);
            ExcludeFromAutomaticBackup(path);
            return new iOsStorageFileWrapper(path);
        }

        // When not on iOS, the base implementation decides where the file goes.
        return await base.CreateFileInDownloads(subFolder, desiredName, creationCollisionOption);
    }

    public override async Task<IStorageFolderWrapper> CreateFolderInDownloads(string desiredName)
    {
        var newFolder = await base.CreateFolderInDownloads(desiredName);
        // The folder the base returns is marked through its FullPath.
        ExcludeFromAutomaticBackup(newFolder.FullPath);
        return newFolder;
    }
    
    public override async Task<IStorageFolderWrapper> GetLocalFolder()
    {
        if (OperatingSystem.IsIOS())
        {
            return new iOsStorageFolderWrapper(GetLocalFolderPath());
        }

        return await base.GetLocalFolder();
    }

    public override async Task<IStorageFolderWrapper> GetTemporaryFolder()
    {
        if (OperatingSystem.IsIOS())
        {
            return new iOsStorageFolderWrapper(GetTemporaryFolderPath());
        }

        return await base.GetTemporaryFolder();
    }

    public override string GetLocalFolderPath()
    {
        var path = string.Empty;
        
        if (OperatingSystem.IsIOS())
        {
            // Path.Combine with a single argument returns it unchanged, so the local folder is the
            // Resources special folder itself.
            path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Resources));
            ExcludeFromAutomaticBackup(path);
        }
        else
        {
            path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TeacherStudio");
        }

        // CreateDirectory does nothing when the folder already exists, so each call can safely
        // ensure the folder is there.
        Directory.CreateDirectory(path);
        return path;
    }

    public override string GetTemporaryFolderPath()
    {
        var path = string.Empty;

        if (OperatingSystem.IsIOS())
        {
            // Temp files live in a temp subfolder beside the local folder, e.g. Resources/temp.
            path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Resources), "temp");
            ExcludeFromAutomaticBackup(path);
        }
        else
        {
            path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TeacherStudio", "temp");
        }

        // The folder is created on every call, so callers can write into it at once.
        Directory.CreateDirectory(path);
        return path;
    }
}
