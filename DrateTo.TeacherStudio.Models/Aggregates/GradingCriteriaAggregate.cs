namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// A node of a course's grading tree.
/// </summary>
public class GradingCriteriaAggregate : GradingNodeAggregate<GradingCriteriaAggregate>
{
    public GradingCriteria GradingCriteria { get; set; }

    public bool ParentIsCategory { get; set; }
}
