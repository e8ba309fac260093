/*
 * Maps message-box requests onto the shared content-dialog service. Plain OK messages become
 * information dialogs, and two-button requests become confirmation dialogs whose primary and
 * secondary outcomes are translated back into MessagingResult values.
 */
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DialogResult = DrateTo.ServiceInterfaces.DialogResult;

namespace TeacherStudio.Services;

public class AvaloniaMessageBoxService : IMessageBoxService
{
    private readonly IContentDialogService _contentDialogService;

    public AvaloniaMessageBoxService(IContentDialogService contentDialogService)
    {
        _contentDialogService = contentDialogService;
    }

    /// <summary>
    /// With OK buttons the answer is OK whatever the dialog returned. For two-button sets, Primary
    /// maps to OK or Yes and Secondary maps to Cancel or No, so a YesNo dialog closed by its
    /// secondary button yields No. Anything else, including an unrecognised button set, yields
    /// None.
    /// </summary>
    private MessagingResult ToMessagingResult(DialogResult dialogResult, MessagingButtons buttons)
    {
        switch (buttons)
        {
            case MessagingButtons.OK:
                return MessagingResult.OK;
            case MessagingButtons.OKCancel:
                return dialogResult switch
                {
                    DialogResult.None => MessagingResult.None,
                    DialogResult.Primary => MessagingResult.OK,
                    DialogResult.Secondary => MessagingResult.Cancel,
                    _ => MessagingResult.None
                };
            case MessagingButtons.YesNo:
                return dialogResult switch
                {
                    DialogResult.None => MessagingResult.None,
                    DialogResult.Primary => MessagingResult.Yes,
                    DialogResult.Secondary => MessagingResult.No,
                    _ => MessagingResult.None
                };
            default:
                break;
        }

        return MessagingResult.None;
    }

    public async Task<MessagingResult> ShowAsync(string message, string title)
    {
        // Only completes after the dialog is dismissed, and then always reports OK.
        await _contentDialogService.ShowInformationDialog(title, message, "OK");
        return MessagingResult.OK;
    }

    public async Task<MessagingResult> ShowAsync(string message, string title, MessagingButtons buttons)
    {
        // For a button set not handled below, no dialog is shown and the result stays None, which
        // ToMessagingResult passes through as None.
        var result = DialogResult.None;
        switch (buttons)
        {
            case MessagingButtons.OK:
                return await ShowAsync(message, title);
            case MessagingButtons.OKCancel:
                result = await _contentDialogService.ShowConfirmationDialog(title, message, "OK", Resources.Cancel);
                break;
            case MessagingButtons.YesNo:
                result = await _contentDialogService.ShowConfirmationDialog(title, message, Resources.Yes, Resources.No);
                break;
        }

        return ToMessagingResult(result, buttons);
    }

    public void Cancel()
    {
        _contentDialogService.Cancel(true);
    }
}
