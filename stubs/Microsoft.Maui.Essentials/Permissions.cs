// Stand-in for Microsoft.Maui.Essentials' Permissions (Microsoft.Maui.ApplicationModel), desktop only:
// a desktop process has no runtime permission prompts, so what it asks for is already granted.
namespace Microsoft.Maui.ApplicationModel;

public enum PermissionStatus
{
    Unknown,
    Denied,
    Granted,
}

public static class Permissions
{
    public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new()
        => new TPermission().CheckStatusAsync();

    public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
        => new TPermission().RequestAsync();

    public abstract class BasePermission
    {
        public abstract Task<PermissionStatus> CheckStatusAsync();
        public abstract Task<PermissionStatus> RequestAsync();
    }

    /// <summary>Camera access: desktop .NET gates it by no permission, so it reports Granted
    /// (whether a camera can be used is MediaPicker's answer).</summary>
    public class Camera : BasePermission
    {
        public override Task<PermissionStatus> CheckStatusAsync() => Task.FromResult(PermissionStatus.Granted);
        public override Task<PermissionStatus> RequestAsync() => Task.FromResult(PermissionStatus.Granted);
    }
}
