namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Asks the OneNote preview of the appointment with the given id to refresh.
    /// </summary>
    public class UpdateOneNotePreviewMessage : MessageBase
    {
        public UpdateOneNotePreviewMessage(int appointmentId)
        {
            AppointmentId = appointmentId;
        }

        public int AppointmentId { get; private set; }
    }
}
