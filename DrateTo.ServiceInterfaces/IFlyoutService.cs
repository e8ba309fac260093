/*
 * Shows a flyout at an element from a template and data context, and closes it with a dialog
 * result.
 */
using System;
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface IFlyoutService
    {
        void ShowFlyout(object frameworkElement, object dataContext, string template, string title = "", Action onClosed = null);
        Task ShowFlyoutAsync(object frameworkElement, object dataContext, string template, string title = "");
        bool CloseFlyout(DialogResult dialogResult);
    }
}
