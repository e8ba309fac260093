/*
 * Pairs a student with one attendance record in a single object.
 */
namespace DrateTo.TeacherStudio.Models;

public class StudentAttendanceAggregate
{
    public Student Student { get; set; }

    public Attendance Attendance { get; set; }
}
