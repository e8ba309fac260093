using System;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;

namespace TeacherStudio.Services;

/// <summary>
/// The desktop has no start tiles: nothing is pinned and pinning does nothing.
/// </summary>
public class AvaloniaTileService : ITileService
{
    public bool IsPinned(string id)
    {
        return false;
    }

    public Task PinToStart(string id, string text, string arguments, Uri squareLogo150x150Logo, Uri wide310x150Logo, string backgroundColor)
    {
        return Task.CompletedTask;
    }

    public Task Unpin(string id)
    {
        return Task.CompletedTask;
    }
}
