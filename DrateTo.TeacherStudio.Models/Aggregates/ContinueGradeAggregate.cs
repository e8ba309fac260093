namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// A grade not every student got yet. GradingTree is the path from the final score to it.
/// </summary>
public class ContinueGradeAggregate
{
    public GradingCriteria GradingCriteria { get; set; }

    public List<GradingCriteria> GradingTree { get; set; }

    public int Students { get; set; }

    public int MissingStudents { get; set; }

    public List<Student> NotYetGradedStudents { get; set; }
}
