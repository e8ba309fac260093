using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;

namespace TeacherStudio.Views.Controls;

/// <summary>
/// One open dialog on the dialog service's stack: Show waits until Finish or Cancel ends it.
/// A dialog opened with preventClosingOnBackPressed ignores Cancel unless it is forced.
/// </summary>
public class Dialog
{
    private readonly bool _preventClosingOnBackPressed;
    private readonly TaskCompletionSource<DialogResult> _result = new();

    public Dialog(bool preventClosingOnBackPressed)
    {
        _preventClosingOnBackPressed = preventClosingOnBackPressed;
    }

    public string Template { get; set; } = string.Empty;

    public Task<DialogResult> Show()
    {
        return _result.Task;
    }

    /// <summary>
    /// Only the first call ends the dialog; later calls change nothing.
    /// </summary>
    public void Finish(DialogResult dialogResult)
    {
        _result.TrySetResult(dialogResult);
    }

    /// <summary>
    /// Ends the dialog with no button's result (DialogResult.None).
    /// </summary>
    public void Cancel(bool force)
    {
        if (_preventClosingOnBackPressed && !force)
            return;

        Finish(DialogResult.None);
    }
}
