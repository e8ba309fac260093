/*
 * Stores one grade entry in the GradingRecord table through three layers, each adding columns. The
 * first holds criterion, membership, attendance, grade and remark; the next adds Points; the last
 * adds date and student. The extensions copy a record and merge two versions, and only grade takes
 * part in the merge.
 */
namespace DrateTo.TeacherStudio.Models;

[Table("GradingRecord")]
public class GradingRecordUntilDataModel16 : Model
{
    #region Public Properties

    [NotNull]
    public int gradingcriteriaFK { get; set; }

    [NotNull]
    public int coursemembershipFK { get; set; }

    public int? attendanceFK { get; set; }

    public int? grade { get; set; }

    /// <summary>
    /// A remark or comment regarding the note.
    /// </summary>
    public string remark { get; set; }

    #endregion Public Properties
}

[Table("GradingRecord")]
public class GradingRecordUntilDataModel17 : GradingRecordUntilDataModel16
{
    /// <summary>
    /// Points
    /// If grade is not empty, this can be empty.
    /// A float representation of a gradingkey used to take more fine grained grades.
    /// </summary>
    public float? Points { get; set; }
}

public class GradingRecord : GradingRecordUntilDataModel17
{
    public DateTime date { get; set; }

    public int studentFk { get; set; }

    #region Public Methods

    /// <summary>
    /// Shallow copy; it is virtual so that derived types can override it.
    /// </summary>
    public virtual GradingRecord Clone()
    {
        return MemberwiseClone() as GradingRecord;
    }

    #endregion Public Methods
}


public static class GradingRecordExtensions
{
    #region Public Methods

    /// <summary>
    /// Copies id as well, so the target takes on the source record's identity.
    /// </summary>
    public static void Assign(this GradingRecord baseGradingRecord, GradingRecord gradingRecord)
    {
        baseGradingRecord.attendanceFK = gradingRecord.attendanceFK;
        baseGradingRecord.coursemembershipFK = gradingRecord.coursemembershipFK;
        baseGradingRecord.grade = gradingRecord.grade;
        baseGradingRecord.gradingcriteriaFK = gradingRecord.gradingcriteriaFK;
        baseGradingRecord.id = gradingRecord.id;
        baseGradingRecord.remark = gradingRecord.remark;
        baseGradingRecord.Points = gradingRecord.Points;
        baseGradingRecord.date = gradingRecord.date;
        baseGradingRecord.studentFk = gradingRecord.studentFk;
    }

    public static GradingRecord Merge(this GradingRecord baseGradingRecord, GradingRecord gradingRecord, out bool changesMerged)
    {
        // Works on a copy, so base and incoming records stay unchanged.
        var mergedGradingRecord = new GradingRecord();
        mergedGradingRecord.Assign(baseGradingRecord);
        changesMerged = false;

        // grade: original-grade anpassen falls base-grade leer und aenderung vorhanden
        if (mergedGradingRecord.grade != gradingRecord.grade)
        {
            // Example: base null and incoming 4 give 4; base 2 and incoming 3 keep 2 but still set
            // changesMerged. Differences in Points, remark or date are neither merged nor flagged.
            if (mergedGradingRecord.grade == null)
            {
                mergedGradingRecord.grade = gradingRecord.grade;
            }

            changesMerged = true;
        }

        return mergedGradingRecord;
    }

    #endregion Public Methods
}
