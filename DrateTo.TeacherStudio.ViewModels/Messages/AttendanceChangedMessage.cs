namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when an attendance record of a student was changed.
    /// </summary>
    public class AttendanceChangedMessage : MessageBase
    {
        public AttendanceChangedMessage(int attendanceId, int studentId)
        {
            AttendanceId = attendanceId;
            StudentId = studentId;
        }

        public int AttendanceId { get; private set; }

        public int StudentId { get; private set; }
    }
}
