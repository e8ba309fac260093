// Stand-in for Microsoft.Maui.Essentials' DeviceInfo / DeviceIdiom (Microsoft.Maui.Devices), desktop only.
namespace Microsoft.Maui.Devices;

/// <summary>The kind of device the program runs on, compared by name.</summary>
public readonly struct DeviceIdiom : IEquatable<DeviceIdiom>
{
    public static DeviceIdiom Phone { get; } = new DeviceIdiom("Phone");
    public static DeviceIdiom Desktop { get; } = new DeviceIdiom("Desktop");

    private readonly string _name;

    private DeviceIdiom(string name) => _name = name;

    public bool Equals(DeviceIdiom other) => string.Equals(_name, other._name, StringComparison.Ordinal);
    public override bool Equals(object obj) => obj is DeviceIdiom other && Equals(other);
    public override int GetHashCode() => _name?.GetHashCode() ?? 0;
    public override string ToString() => _name ?? string.Empty;

    public static bool operator ==(DeviceIdiom left, DeviceIdiom right) => left.Equals(right);
    public static bool operator !=(DeviceIdiom left, DeviceIdiom right) => !left.Equals(right);
}

public interface IDeviceInfo
{
    DeviceIdiom Idiom { get; }
}

public static class DeviceInfo
{
    /// <summary>This build only runs on desktop .NET, so the device is always a desktop.</summary>
    public static IDeviceInfo Current { get; } = new DesktopDeviceInfo();

    private sealed class DesktopDeviceInfo : IDeviceInfo
    {
        public DeviceIdiom Idiom => DeviceIdiom.Desktop;
    }
}
