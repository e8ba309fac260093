using System;
using System.IO;

namespace TeacherStudio.Tests;

/// <summary>
/// Points the program's local folder (ApplicationData, that is XDG_CONFIG_HOME) at a fresh
/// temporary folder.
/// </summary>
public static class TestFolders
{
    public static string Use()
    {
        var folder = Path.Combine(Path.GetTempPath(), "TeacherStudio.Tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
        Environment.SetEnvironmentVariable("HOME", folder);
        return folder;
    }
}
