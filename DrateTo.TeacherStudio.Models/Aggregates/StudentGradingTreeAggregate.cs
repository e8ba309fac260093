namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// A student's grading tree in one course.
/// </summary>
public class StudentGradingTreeAggregate
{
    public CourseMembership CourseMembership { get; set; }

    public GradingCriteriaRecordAggregate GradingRoot { get; set; }

    /// <summary>
    /// Runs calculate on every node, children before their parent, so a category's grade can be
    /// computed from its already computed children.
    /// </summary>
    public void Calculate(Action<GradingCriteriaRecordAggregate> calculate)
    {
        if (GradingRoot != null)
        {
            Calculate(GradingRoot, calculate);
        }
    }

    private static void Calculate(GradingCriteriaRecordAggregate node, Action<GradingCriteriaRecordAggregate> calculate)
    {
        foreach (var child in node.Children)
        {
            Calculate(child, calculate);
        }
        calculate(node);
    }
}
