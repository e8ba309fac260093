using System.Threading.Tasks;

namespace TeacherStudio.Services;

/// <summary>
/// A page the navigation service shows: Init runs before it is pushed, Reinit when it is revealed
/// again by going back. Pages with nothing to refresh keep the default Reinit.
/// </summary>
public interface IPage
{
    Task Init(object? parameter);

    Task Reinit() => Task.CompletedTask;
}
