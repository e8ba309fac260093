using System;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// How long a toast stays on screen.
    /// </summary>
    public enum ToastDuration
    {
        Short,
        Long
    }

    public static class ToastDurationExtensions
    {
        /// <summary>
        /// How long the toast is shown: 2 seconds for Short, 3.5 seconds for Long (the usual toast lengths).
        /// </summary>
        public static TimeSpan ToTimeSpan(this ToastDuration duration)
        {
            return duration == ToastDuration.Long ? TimeSpan.FromSeconds(3.5) : TimeSpan.FromSeconds(2);
        }
    }
}
