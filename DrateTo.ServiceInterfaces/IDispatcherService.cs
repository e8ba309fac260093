using System;
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Runs work on the UI thread.
    /// </summary>
    public interface IDispatcherService
    {
        /// <summary>
        /// With checkAccess, an action called on the UI thread already runs at once.
        /// </summary>
        void BeginInvoke(Action a, bool checkAccess = true);
        Task<T> Invoke<T>(Func<Task<T>> func);
    }
}
