/*
 * Google Drive subtype of the cloud provider view model; it adds no members beyond its empty base.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace DrateTo.TeacherStudio.ViewModels
{
    public partial class GoogleDriveCloudProviderViewModel : CloudProviderViewModel
    {
        public GoogleDriveCloudProviderViewModel()
        {
        }
    }
}
