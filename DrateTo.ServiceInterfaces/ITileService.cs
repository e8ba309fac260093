/*
 * Pins, unpins and checks Start screen tiles, each identified by a string id.
 */
using System;
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface ITileService
    {
        Task PinToStart(string id, string text, string arguments, Uri squareLogo150x150Logo, Uri wide310x150Logo, string backgroundColor);
        Task Unpin(string id);
        bool IsPinned(string id);
    }
}
