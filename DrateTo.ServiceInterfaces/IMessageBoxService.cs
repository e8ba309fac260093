/*
 * Shows a message with a title and chosen buttons, returning the result the user gave.
 */
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface IMessageBoxService
    {
        Task<MessagingResult> ShowAsync(string message, string title);
        Task<MessagingResult> ShowAsync(string message, string title, MessagingButtons buttons);
        void Cancel();
    }
}
