/*
 * Declares one awaitable operation, CreateDemoData, with no inputs and no result.
 */
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.ServiceInterfaces
{
    public interface IDemoDataService
    {
        Task CreateDemoData();
    }
}
