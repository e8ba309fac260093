using System;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;

namespace TeacherStudio.Services;

/// <summary>
/// Opens a map search for the address in the browser (OpenStreetMap).
/// </summary>
public class AvaloniaMapService : IMapService
{
    private readonly ILauncherService _launcherService;

    public AvaloniaMapService(ILauncherService launcherService)
    {
        _launcherService = launcherService;
    }

    public async Task Search(string location)
    {
        await _launcherService.LaunchUriAsync(new Uri("https://www.openstreetmap.org/search?query=" + Uri.EscapeDataString(location)));
    }
}
