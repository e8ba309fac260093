using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Asks views of the appointment to reset to the given state, together with its grades when ResetGrades is set.
    /// </summary>
    public class ResetAppointmentMessage : MessageBase
    {
        public ResetAppointmentMessage(Appointment appointment, bool resetGrades)
        {
            Appointment = appointment;
            ResetGrades = resetGrades;
        }

        public Appointment Appointment { get; private set; }

        public bool ResetGrades { get; private set; }
    }
}
