namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// One criterion graded in a lesson with the grade of each student (null if none).
/// </summary>
public class GradingCriteriaRecordsAggregate
{
    public GradingCriteria GradingCriteria { get; set; }

    public GradingSystemEnum GradingSystem { get; set; }

    public Dictionary<Student, GradingRecord> StudentRecords { get; } = new Dictionary<Student, GradingRecord>();

    /// <summary>
    /// The student's record for this criterion, or null when the student has none.
    /// </summary>
    public GradingRecord? GetRecord(Student student)
    {
        return StudentRecords.TryGetValue(student, out var gradingRecord) ? gradingRecord : null;
    }
}
