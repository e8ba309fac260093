/*
 * Reports fixed platform flags for the iOS build. IsiOs, IsApple, IsMobile and IsXF are true; UWP,
 * Android, macOS and desktop are false, and PlatformName is iOS.
 */
using DrateTo.ServiceInterfaces;

namespace DrateTo.iOS.Services
{
    public class iOsPlatformService : IPlatformService
    {
        public bool IsUWP { get => false; }
        public bool IsAndroid { get => false; }
        public bool IsiOs { get => true; }
        public bool IsApple { get => true; }
        public bool IsXF { get => true; }

        public string PlatformName { get => "iOS"; }

        public bool IsMacOs { get => false; }

        public bool IsDesktop { get => false; }

        public bool IsMobile { get => true; }
    }
}
