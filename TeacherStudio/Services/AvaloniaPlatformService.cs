using System;
using DrateTo.ServiceInterfaces;

namespace TeacherStudio.Services;

/// <summary>
/// Flags for the desktop program; the operating system is detected at run time.
/// </summary>
public class AvaloniaPlatformService : IPlatformService
{
    public bool IsUWP => false;
    public bool IsAndroid => false;
    public bool IsXF => false;
    public bool IsiOs => false;
    public string PlatformName => OperatingSystem.IsWindows() ? "Windows" : OperatingSystem.IsMacOS() ? "macOS" : "Linux";
    public bool IsMacOs => OperatingSystem.IsMacOS();
    public bool IsApple => OperatingSystem.IsMacOS();
    public bool IsDesktop => true;
    public bool IsMobile => false;
}
