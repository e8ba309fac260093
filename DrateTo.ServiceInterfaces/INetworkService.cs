/*
 * Tells whether a network connection is available right now.
 */
namespace DrateTo.ServiceInterfaces
{
    public interface INetworkService
    {
        bool IsNetworkAvailable();
    }
}
