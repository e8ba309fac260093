namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Asks the owner of a dialog to close it; Sender is the view model of that dialog.
    /// </summary>
    public class CloseDialogMessage : MessageBase
    {
        public CloseDialogMessage(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; private set; }
    }
}
