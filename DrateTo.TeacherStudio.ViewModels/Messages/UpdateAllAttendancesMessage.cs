namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Asks to update every view of the attendance with the given id.
    /// </summary>
    public class UpdateAllAttendancesMessage : MessageBase
    {
        public UpdateAllAttendancesMessage(int attendanceId)
        {
            AttendanceId = attendanceId;
        }

        public int AttendanceId { get; private set; }
    }
}
