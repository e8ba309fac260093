using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TeacherStudio.Tests;

/// <summary>
/// Debian's rclone serves a real WebDAV share on a free loopback port over a fresh folder, for
/// the user <see cref="User"/> with <see cref="Password"/>; it reads the folder anew on each request,
/// so what a test puts there or removes shows at once.
/// </summary>
public static class WebDavShareForTests
{
    public const string User = "teacher";
    public const string Password = "webdav-secret";
    public static string Folder { get; } = Path.Combine(Path.GetTempPath(), "TeacherStudio.Tests", "webdav-" + Guid.NewGuid().ToString("N"));
    public static string Url { get; } = Start();

    private static string Start()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        Directory.CreateDirectory(Folder);
        var rclone = Process.Start(new ProcessStartInfo("rclone", $"serve webdav --dir-cache-time 0s --addr 127.0.0.1:{port} --user {User} --pass {Password} \"{Folder}\"") { RedirectStandardError = true });
        AppDomain.CurrentDomain.ProcessExit += (_, _) => rclone.Kill();
        for (var attempt = 0; attempt < 100; attempt++)
        {
            try
            {
                using var client = new TcpClient("127.0.0.1", port);
                break;
            }
            catch (SocketException)
            {
                Thread.Sleep(100);
            }
        }
        return $"http://127.0.0.1:{port}/";
    }
}
