namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// How a dialog or flyout was closed: by its primary or secondary button, not at all (None), or
    /// by the caller (Cancel, Delete). OK and Confirmed are the names some callers give the
    /// primary button.
    /// </summary>
    public enum DialogResult
    {
        None,
        Primary,
        Secondary,
        Cancel,
        Delete,
        OK = Primary,
        Confirmed = Primary
    }
}
