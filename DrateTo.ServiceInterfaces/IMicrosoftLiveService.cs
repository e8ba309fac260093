using ServiceInterfaces.Cloud;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// OneDrive as a sync target.
    /// </summary>
    public interface IMicrosoftLiveService : ICloudDriveService
    {
    }
}
