using System;
using System.IO;
using System.Threading.Tasks;

namespace TeacherStudio.Tests;

/// <summary>
/// A stand-in for the desktop's opener (xdg-open), first on the PATH while it lives; it writes
/// what it was asked to open into Log, one line each.
/// </summary>
public sealed class DesktopOpener : IDisposable
{
    private readonly string _path = Environment.GetEnvironmentVariable("PATH");

    public DesktopOpener(string folder)
    {
        Directory.CreateDirectory(folder);
        Log = Path.Combine(folder, "opened.txt");
        var script = Path.Combine(folder, "xdg-open");
        File.WriteAllText(script, $"#!/bin/sh\necho \"$1\" >> '{Log}'\n");
        File.SetUnixFileMode(script, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + _path);
    }

    public string Log { get; }

    /// <summary>What the opener was asked to open, once it has written the expected text.</summary>
    public async Task<string> Opened(string expected)
    {
        await TestApp.WaitUntil(() => File.Exists(Log) && File.ReadAllText(Log).Contains(expected));
        return File.ReadAllText(Log);
    }

    public void Dispose() => Environment.SetEnvironmentVariable("PATH", _path);
}
