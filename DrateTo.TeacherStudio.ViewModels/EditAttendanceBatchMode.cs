/*
 * Modes for batch-editing attendance; Attendance is the zero default member.
 */
namespace DrateTo.TeacherStudio.ViewModels
{
    public enum EditAttendanceBatchMode
    {
        Attendance,
        HomeworkMissing,
        MaterialMissing,
        FurtherRemarks
    }
}
