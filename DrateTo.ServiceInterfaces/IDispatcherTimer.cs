using System;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// A timer whose Tick is raised on the UI thread.
    /// </summary>
    public interface IDispatcherTimer
    {
        TimeSpan Interval { get; set; }
        event EventHandler<object> Tick;
        void Start();
        void Stop();
    }
}
