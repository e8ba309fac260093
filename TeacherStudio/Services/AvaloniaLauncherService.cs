using System;
using System.Diagnostics;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;

namespace TeacherStudio.Services;

/// <summary>
/// Hands links (mailto:, tel:, http ...), files and folders to the desktop: xdg-open on Linux,
/// open on macOS, the shell on Windows. The launch is not awaited. When the desktop has no such
/// opener, LauncherServiceNotInstalledException tells the caller (e.g. "no mail client installed").
/// </summary>
public class AvaloniaLauncherService : ILauncherService
{
    public Task LaunchUriAsync(Uri uri)
    {
        Launch(uri.IsFile ? uri.LocalPath : uri.AbsoluteUri);
        return Task.CompletedTask;
    }

    public Task LaunchFileAsync(IStorageFileWrapper file)
    {
        Launch(file.Path);
        return Task.CompletedTask;
    }

    public Task LaunchFolderAsync(IStorageFolderWrapper folder)
    {
        Launch(folder.FullPath);
        return Task.CompletedTask;
    }

    private static void Launch(string target)
    {
        ProcessStartInfo startInfo;

        if (OperatingSystem.IsWindows())
        {
            startInfo = new ProcessStartInfo(target) { UseShellExecute = true };
        }
        else
        {
            startInfo = new ProcessStartInfo(OperatingSystem.IsMacOS() ? "open" : "xdg-open") { UseShellExecute = false };
            startInfo.ArgumentList.Add(target);
        }

        try
        {
            using var process = Process.Start(startInfo);
        }
        catch (System.ComponentModel.Win32Exception e)
        {
            throw new LauncherServiceNotInstalledException(e.Message, e);
        }
    }
}
