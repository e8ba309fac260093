/*
 * Saves a screenshot asynchronously under a file name the caller chooses.
 */
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface IScreenshotService
    {
        Task SaveScreenshot(string filename);
    }
}
