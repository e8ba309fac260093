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
}
