namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Tells whether any dialog is shown.
    /// </summary>
    public class DialogsVisibleMessage : MessageBase
    {
        public DialogsVisibleMessage(bool isDialogVisible)
        {
            IsDialogVisible = isDialogVisible;
        }

        public bool IsDialogVisible { get; private set; }
    }
}
