/*
 * Reports the running platform as boolean flags plus a name string, so shared code can branch per
 * platform.
 */
namespace DrateTo.ServiceInterfaces
{
    public interface IPlatformService
    {
        bool IsUWP { get; }
        bool IsAndroid { get; }
        bool IsXF { get; }
        bool IsiOs { get; }
        string PlatformName { get; }
        bool IsMacOs { get; }
        bool IsApple { get; }
        bool IsDesktop { get; }
        bool IsMobile { get; }
    }
}
