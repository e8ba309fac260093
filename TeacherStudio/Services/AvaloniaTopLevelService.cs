using Avalonia.Controls;

namespace TeacherStudio.Services;

/// <summary>
/// The top level is set by the first view that is loaded (SplashView, then MainView).
/// </summary>
public class AvaloniaTopLevelService : IAvaloniaTopLevelService
{
    public TopLevel TopLevel { get; set; }
}
