/*
 * Ties an attendance record to its appointment and course by their IDs.
 */
namespace DrateTo.TeacherStudio.Models;

public class NotableStateAttendances
{
    public int courseId { get; set; }
    public int appointmentId { get; set; }
    public int attendanceId { get; set; }
}
