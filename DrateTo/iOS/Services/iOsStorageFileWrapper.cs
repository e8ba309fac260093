/*
 * Wraps a file path for the iOS storage layer on top of the mobile base. Any file wrapper it
 * creates is again an iOS wrapper, so backup exclusion keeps working on derived files.
 */
using System;
using System.IO;
using DrateTo.ServiceInterfaces;
using Foundation;
using TeacherStudio.Avalonia.Services;

namespace DrateTo.iOS.Services;

public class iOsStorageFileWrapper : MobileStorageFileWrapper
{
    public iOsStorageFileWrapper(string path) : base(path)
    {
    }
    
    protected override IStorageFileWrapper CreateFileWrapper(string path)
    {
        return new iOsStorageFileWrapper(path);
    }

    public override void ExcludeFromAutomaticBackup()
    {
        // Sets the skip-backup attribute on this file's own path, and only when running on iOS.
        if (OperatingSystem.IsIOS())
        {
            NSFileManager.SetSkipBackupAttribute(Path, true);
        }
    }
}
