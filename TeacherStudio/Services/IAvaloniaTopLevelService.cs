using Avalonia.Controls;

namespace TeacherStudio.Services;

/// <summary>
/// Hands the window's top level (storage provider, launcher, clipboard) to services that need it.
/// </summary>
public interface IAvaloniaTopLevelService
{
    TopLevel TopLevel { get; }
}
