namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Marks dialog content that scrolls by itself, so the dialog must not scroll it.
    /// </summary>
    public interface IPreventDialogScrolling
    {
    }
}
