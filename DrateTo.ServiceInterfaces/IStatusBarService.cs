/*
 * Shows text with an optional progress value in a status bar, takes its colours as untyped
 * objects, and hides the bar.
 */
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface IStatusBarService
    {
        Task SetStatusBar(string text, double? progress, object foreground = null, object background = null);
        Task Hide();
    }
}
