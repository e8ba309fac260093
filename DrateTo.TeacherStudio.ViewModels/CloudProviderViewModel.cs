/*
 * Observable base type for cloud provider view models; it declares no members of its own.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace DrateTo.TeacherStudio.ViewModels
{
    public partial class CloudProviderViewModel : ObservableObject
    {
        public CloudProviderViewModel()
        {
        }
    }
}
