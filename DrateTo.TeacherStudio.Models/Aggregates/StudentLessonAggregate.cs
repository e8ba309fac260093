namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// A student's attendance in one lesson. Attendance may be null if none was recorded; every
/// state below is then false.
/// </summary>
public class StudentLessonAggregate
{
    public Student Student { get; set; }

    public Appointment Appointment { get; set; }

    public Attendance Attendance { get; set; }

    /// <summary>
    /// The remark states set for this attendance.
    /// </summary>
    public List<RemarkStatus> RemarkStatuus { get; set; } = new List<RemarkStatus>();

    public string Remarks { get; set; }

    public bool IsLate => Is(AttendanceStatusEnum.Late);

    public bool IsLateExcused => Is(AttendanceStatusEnum.ExcusedLate);

    /// <summary>
    /// Absent, with or without excuse.
    /// </summary>
    public bool IsMissing => IsMissingWithoutExcuse || IsExcused;

    public bool IsMissingWithoutExcuse => Is(AttendanceStatusEnum.Missing);

    public bool IsExcused => Is(AttendanceStatusEnum.Excused);

    public bool IsHomeworkMissing => Attendance?.homeworkMissing == true;

    public bool IsMaterialMissing => Attendance?.materialsMissing == true;

    public bool HasRemark(RemarkStatus remarkStatus)
    {
        return RemarkStatuus?.Any(remarkStatus_ => remarkStatus_.id == remarkStatus.id) == true;
    }

    private bool Is(AttendanceStatusEnum attendanceStatus)
    {
        return Attendance != null && Attendance.attendancestatusFK.GetAttendanceStatus() == attendanceStatus;
    }
}
