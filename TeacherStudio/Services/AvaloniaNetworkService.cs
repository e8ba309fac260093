using System.Net.NetworkInformation;
using DrateTo.ServiceInterfaces;

namespace TeacherStudio.Services;

public class AvaloniaNetworkService : INetworkService
{
    /// <summary>
    /// True when any network interface other than loopback or tunnel is up.
    /// </summary>
    public bool IsNetworkAvailable()
    {
        return NetworkInterface.GetIsNetworkAvailable();
    }
}
