namespace DrateTo.TeacherStudio.XamarinForms.Services
{
    /// <summary>
    /// Provides notifications when a Page gets navigation.
    /// </summary>
    public interface INavigationPage
    {
        /// <summary>
        /// Notification that a page is navigated to.
        /// </summary>
        void NavigatedTo(NavigationMode mode);

        /// <summary>
        /// Notification that a page is navigated from.
        /// </summary>
        void NavigatedFrom();
    }

    /// <summary>
    /// Passed to both NavigatedTo and IPreserveState.LoadState, so a page can tell a fresh visit
    /// from a return through history and decide whether any saved state should be applied.
    /// </summary>
    public enum NavigationMode
    {
        // If this type's cache was cleared then the view associated with this type should create a new
        // instance of its ViewModel when the page was navigated to.
        New,

        // If this type's cache was cleared we will try to create a new instance based on the data in the
        // cache, IPreserveState should be implemented to accept the data cached.
        Back,

        // This type is in the Navigation history which means we need to create a new instance using any
        // persisted state
        Forward,

        // This type was the current page hosted in the Frame when the HostPage was last suspended and
        // terminated.  This will be treated the same as New since restoring a prior state
        // is not possible.
        Refresh,
    }
}
