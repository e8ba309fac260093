using Avalonia.Controls;

namespace TeacherStudio.Services;

/// <summary>
/// Builds the content control that a dialog template name stands for.
/// </summary>
public interface IDialogControlFactory
{
    Control CreateControl(string template);
}
