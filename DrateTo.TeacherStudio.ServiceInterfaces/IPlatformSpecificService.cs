/*
 * A single awaitable hook, AndroidOpenFile, with no parameters and no result.
 */
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.ServiceInterfaces
{
    public interface IPlatformSpecificService
    {
        Task AndroidOpenFile();
    }
}
