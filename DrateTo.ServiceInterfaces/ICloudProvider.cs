/*
 * Lets a service report which CloudProvider value it stands for.
 */
namespace DrateTo.ServiceInterfaces
{
    public interface ICloudProvider
    {
        CloudProvider CloudProvider { get; }
    }
}
