using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Modal dialogs stacked over the main view. The newest dialog takes the input; Confirm and
    /// Cancel act on it.
    /// </summary>
    public interface IContentDialogService
    {
        /// <summary>
        /// Hands over the host panel, the backdrop and the window frame that dialogs are shown in.
        /// </summary>
        void Init(object dialogHost, object dialogBackdrop, object dialogWindow);
        void Confirm();
        void Cancel(bool force = false);
        bool IsDialogOpen();
        Task<DialogResult> ShowAsync(object dataContext, string title, string template, string primaryButtonText = "", ICommand primaryButtonCommand = null, bool preventClosingOnBackPressed = false);
        Task<DialogResult> ShowAsync(object dataContext, string title, string template, string primaryButtonText, ICommand primaryButtonCommand, string secondaryButtonText, ICommand secondaryButtonCommand = null, object? primaryButtonCommandParameter = null, ICommand? tertiaryButtonCommand = null, string tertiaryButtonText = "", bool stayOpenOnPrimaryCommand = false, bool preventClosingOnBackPressed = false, double? maxWidth = null);
        Task<DialogResult> ShowAsync(IContentDialogViewModel contentDialogViewModel);
        /// <summary>
        /// Returns the entered text together with the result.
        /// </summary>
        Task<(DialogResult, string)> ShowInputTextDialog(string title, string watermark, string submitText, string cancelText, bool multiline, string initialText = "");
        Task<(DialogResult, DateTime)> ShowDateDialog(string title, string description, string submitText, string cancelText, DateTime initialDate);
        Task<(DialogResult, TimeSpan, TimeSpan)> ShowTimeDialog(string title, string submitText, string cancelText, TimeSpan initialFromTime, TimeSpan initialUntilTime);
        Task<(DialogResult, DayOfWeek)> ShowDayOfWeekDialog(string title, string description, string submitText, string cancelText, DayOfWeek initialDayOfWeek);
        Task<DialogResult> ShowConfirmationDialog(string title, string text, string submitText, string cancelText);
        Task ShowInformationDialog(string title, string text, string submitText);
        /// <summary>
        /// Returns the index of the chosen entry, or -1.
        /// </summary>
        Task<int> ShowSelectionDialog(string title, string submitText, List<string> entries);
    }
}
