// Stand-in for Microsoft.Maui.Essentials' PhoneDialer (Microsoft.Maui.ApplicationModel.Communication):
// on the desktop a number is dialled by handing a tel: URI to the system's URI launcher.
using System.Diagnostics;
using System.Text;

namespace Microsoft.Maui.ApplicationModel.Communication;

public interface IPhoneDialer
{
    bool IsSupported { get; }
    void Open(string number);
}

public static class PhoneDialer
{
    public static IPhoneDialer Default { get; } = new DesktopPhoneDialer();

    private sealed class DesktopPhoneDialer : IPhoneDialer
    {
        /// <summary>True when the desktop has a URI launcher to hand the tel: link to.</summary>
        public bool IsSupported =>
            OperatingSystem.IsWindows() || OperatingSystem.IsMacOS() || IsOnPath("xdg-open");

        public void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                throw new ArgumentNullException(nameof(number));
            if (!IsSupported)
                throw new PlatformNotSupportedException("No URI launcher (xdg-open) found to open a tel: link.");

            var uri = "tel:" + EscapeNumber(number);
            ProcessStartInfo start;
            if (OperatingSystem.IsWindows())
            {
                start = new ProcessStartInfo(uri) { UseShellExecute = true };
            }
            else
            {
                start = new ProcessStartInfo(OperatingSystem.IsMacOS() ? "open" : "xdg-open") { UseShellExecute = false };
                start.ArgumentList.Add(uri);
            }

            using var process = Process.Start(start);
        }

        // Drops spaces and keeps the characters a tel: URI allows as they are; anything else is percent-encoded.
        private static string EscapeNumber(string number)
        {
            var sb = new StringBuilder();
            foreach (var c in number.Trim())
            {
                if (char.IsWhiteSpace(c))
                    continue;
                if (char.IsAsciiDigit(c) || "+*-.()".Contains(c))
                    sb.Append(c);
                else
                    sb.Append(Uri.EscapeDataString(c.ToString()));
            }
            return sb.ToString();
        }

        private static bool IsOnPath(string program)
        {
            var path = Environment.GetEnvironmentVariable("PATH");
            if (string.IsNullOrEmpty(path))
                return false;
            foreach (var dir in path.Split(Path.PathSeparator, StringSplitOptions.RemoveEmptyEntries))
            {
                if (File.Exists(Path.Combine(dir, program)))
                    return true;
            }
            return false;
        }
    }
}
