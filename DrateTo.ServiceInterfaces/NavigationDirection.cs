namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// The direction of a page navigation.
    /// </summary>
    public enum NavigationDirection
    {
        Forward,
        Backward,
        // The name a view gives to going back.
        Previous = Backward
    }
}
