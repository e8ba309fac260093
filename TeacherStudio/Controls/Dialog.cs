using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;

namespace TeacherStudio.Views.Controls;

/// <summary>
/// One open content dialog on the dialog service's stack: Show waits until Finish or Cancel gives
/// its result. Cancel gives DialogResult.Cancel; a dialog opened with
/// preventClosingOnBackPressed is only cancelled when forced.
/// </summary>
public class Dialog
{
    private readonly bool _preventClosingOnBackPressed;
    private readonly TaskCompletionSource<DialogResult> _result = new();

    public Dialog(bool preventClosingOnBackPressed)
    {
        _preventClosingOnBackPressed = preventClosingOnBackPressed;
    }

    /// <summary>
    /// The template key of the dialog's content, e.g. "EditCourseTemplate".
    /// </summary>
    public string Template { get; set; } = string.Empty;

    public Task<DialogResult> Show()
    {
        return _result.Task;
    }

    /// <summary>
    /// The first result counts; later calls do nothing.
    /// </summary>
    public void Finish(DialogResult result)
    {
        _result.TrySetResult(result);
    }

    public void Cancel(bool force)
    {
        if (_preventClosingOnBackPressed && !force)
        {
            return;
        }

        Finish(DialogResult.Cancel);
    }
}
