/*
 * Wraps an iOS folder path by overriding the mobile base's factory hooks, so every child folder or
 * file it hands out is again an iOS wrapper. Its backup hook sets the skip-backup attribute on the
 * given path when running on iOS.
 */
using System;
using DrateTo.ServiceInterfaces;
using Foundation;
using TeacherStudio.Avalonia.Services;

namespace DrateTo.iOS.Services;

public class iOsStorageFolderWrapper : MobileStorageFolderWrapper
{
    public iOsStorageFolderWrapper(string path) : base(path)
    {
    }

    protected override IStorageFolderWrapper CreateFolderWrapper(string path)
    {
        return new iOsStorageFolderWrapper(path);
    }

    protected override IStorageFileWrapper CreateFileWrapper(string path)
    {
        return new iOsStorageFileWrapper(path);

    }

    protected override void ExcludeFromAutomaticBackup(string path)
    {
        if (OperatingSystem.IsIOS())
        {
            // Takes the path as an argument so the base can mark children as well as the folder
            // itself.
            NSFileManager.SetSkipBackupAttribute(path, true);
        }
    }
}
