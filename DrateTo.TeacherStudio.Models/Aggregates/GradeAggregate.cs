namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// A grade with everything it belongs to.
/// </summary>
public class GradeAggregate
{
    public GradingRecord GradingRecord { get; set; }

    public GradingCriteria GradingCriteria { get; set; }

    public Student Student { get; set; }

    public Course Course { get; set; }

    public Appointment Appointment { get; set; }

    public Attendance Attendance { get; set; }
}
