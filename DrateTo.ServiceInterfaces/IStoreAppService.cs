/*
 * Opens the store page where the user can review the app.
 */
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface IStoreAppService
    {
        Task LaunchReviewPage();
    }
}
