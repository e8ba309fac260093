using ServiceInterfaces.Cloud;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Google Drive through its version 2 API as a sync target.
    /// </summary>
    public interface IGoogleDriveService : ICloudDriveService
    {
    }
}
