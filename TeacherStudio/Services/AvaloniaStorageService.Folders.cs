using System;
using System.IO;
using System.Threading.Tasks;

namespace TeacherStudio.Services;

/// <summary>
/// Where the desktop program keeps its files: the local folder is ApplicationData/TeacherStudio
/// (on Linux $XDG_CONFIG_HOME or ~/.config), the temporary folder lies inside it, and downloads go
/// to the user's Downloads folder. Each folder is created when its path is asked for.
/// </summary>
public partial class AvaloniaStorageService
{
    public virtual string GetLocalFolderPath()
    {
        var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "TeacherStudio");
        Directory.CreateDirectory(path);
        return path;
    }

    public virtual string GetTemporaryFolderPath()
    {
        var path = Path.Combine(GetLocalFolderPath(), "temp");
        Directory.CreateDirectory(path);
        return path;
    }

    /// <summary>
    /// An empty subFolder gives the Downloads folder itself.
    /// </summary>
    public virtual Task<string> GetFolderPathInDownloads(string subFolder)
    {
        var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile, Environment.SpecialFolderOption.Create), "Downloads");

        if (!string.IsNullOrEmpty(subFolder))
            path = Path.Combine(path, subFolder);

        Directory.CreateDirectory(path);
        return Task.FromResult(path);
    }
}
