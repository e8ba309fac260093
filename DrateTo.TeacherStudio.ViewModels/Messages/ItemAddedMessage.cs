namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when an item was added.
    /// </summary>
    public class ItemAddedMessage : MessageBase
    {
        public ItemAddedMessage(object item)
        {
            Item = item;
        }

        public object Item { get; private set; }
    }
}
