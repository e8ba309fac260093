using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;

namespace TeacherStudio.Services;

/// <summary>
/// The desktop program has no store entry to review, so nothing is opened.
/// </summary>
public class AvaloniaStoreAppService : IStoreAppService
{
    public Task LaunchReviewPage()
    {
        return Task.CompletedTask;
    }
}
