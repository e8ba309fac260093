using ServiceInterfaces.Cloud;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Google Drive through its version 3 API as a sync target.
    /// </summary>
    public interface IGoogleDriveServicev3 : ICloudDriveService
    {
    }
}
