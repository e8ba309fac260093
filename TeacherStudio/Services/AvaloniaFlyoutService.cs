using DrateTo.ServiceInterfaces;

namespace TeacherStudio.Services;

/// <summary>
/// Flyouts are shown as content dialogs, so only one can be open at a time through this service.
/// </summary>
public class AvaloniaFlyoutService : IFlyoutService
{
    readonly IContentDialogService _contentDialogService;

    public AvaloniaFlyoutService(IContentDialogService contentDialogService)
    {
        _contentDialogService = contentDialogService;
    }

    /// <summary>
    /// Fire-and-forget: returns before the dialog closes, and onClosed is never invoked by this
    /// implementation.
    /// </summary>
    public void ShowFlyout(object frameworkElement, object dataContext, string template, string title = "",
        Action onClosed = null)
    {
        // frameworkElement is ignored since Avalonia doesn't use the same concept of framework elements
        #pragma warning disable CS4014
        ShowFlyoutAsync(null, dataContext, template, title);
        #pragma warning restore CS4014
    }

    public async Task ShowFlyoutAsync(object frameworkElement, object dataContext, string template, string title = "")
    {
        // frameworkElement is ignored since Avalonia doesn't use the same concept of framework elements
        await _contentDialogService.ShowAsync(dataContext, title, template);
    }

    /// <summary>
    /// Always cancels the open dialog and reports success; the dialogResult argument is not used.
    /// </summary>
    public bool CloseFlyout(DialogResult dialogResult)
    {
        _contentDialogService.Cancel(false);
        return true;
    }
}
