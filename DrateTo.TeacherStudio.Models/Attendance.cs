using System.Text.Json.Serialization;

namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// One student's attendance in one appointment, found through the course membership.
/// attendancestatusFK holds the string of AttendanceStatusExtensions.GetDBId.
/// </summary>
[Table("Attendance")]
public class Attendance : Model
{
    #region Public Properties

    [NotNull]
    public int appointmentFK { get; set; }

    [NotNull]
    public int coursemembershipFK { get; set; }

    [NotNull]
    public string attendancestatusFK { get; set; }

    public bool homeworkMissing { get; set; }

    public bool materialsMissing { get; set; }

    public int minutesLate { get; set; }

    public string remark { get; set; }

    /// <summary>
    /// Set on an attendance that was built but not stored yet; whoever stores it clears it.
    /// </summary>
    [Ignore]
    [JsonIgnore]
    public bool IsNew { get; set; }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// Shallow copy, which is enough because all members are value types or strings.
    /// </summary>
    public Attendance Clone()
    {
        return MemberwiseClone() as Attendance;
    }

    #endregion Public Methods
}
