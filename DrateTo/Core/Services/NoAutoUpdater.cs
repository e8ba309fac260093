/*
 * Implements IAutoUpdater with no effect: Init does nothing, and update checks complete at once.
 */
using System.Threading.Tasks;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace Core.Services;

public class NoAutoUpdater : IAutoUpdater
{
    public void Init(object icon)
    {
    }

    public Task CheckForUpdate()
    {
        return Task.CompletedTask;
    }
}
