namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// The grades given in one lesson.
/// </summary>
public class LessonGradesAggregate
{
    public Appointment Appointment { get; set; }

    public List<GradingCriteriaRecordsAggregate> GradingCriteriaRecords { get; } = new List<GradingCriteriaRecordsAggregate>();
}
