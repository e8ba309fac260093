/*
 * OneDrive cloud provider type, adding no behaviour to its base view model.
 */
namespace DrateTo.TeacherStudio.ViewModels;

public class OneDriveCloudProvider : CloudProviderViewModel
{
    public OneDriveCloudProvider() : base()
    {
    }
}
