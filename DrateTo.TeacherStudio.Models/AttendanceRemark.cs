/*
 * Links an attendance record to a remark status by their integer keys.
 */
namespace DrateTo.TeacherStudio.Models;

public class AttendanceRemark : Model
{
    public AttendanceRemark() { }

    [NotNull]
    public int attendanceFK { get; set; }

    [NotNull]
    public int remarkStatusFK { get; set; }
}
