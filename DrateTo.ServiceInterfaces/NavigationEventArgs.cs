using System;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Raised around a page navigation, with its direction.
    /// </summary>
    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(NavigationDirection direction)
        {
            Direction = direction;
        }

        public NavigationDirection Direction { get; }
    }
}
