/*
 * Start-screen tiles do not exist on iOS, so every member throws NotSupportedException. The
 * task-returning members throw synchronously rather than returning a faulted task.
 */
using System;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;

namespace DrateTo.iOS.Services;

public class TileService : ITileService
{
    public bool IsPinned(string id)
    {
        throw new NotSupportedException();
    }

    public Task PinToStart(string id, string text, string arguments, Uri squareLogo150x150Logo, Uri wide310x150Logo, string backgroundColor)
    {
        throw new NotSupportedException();
    }

    public Task Unpin(string id)
    {
        throw new NotSupportedException();
    }
}
