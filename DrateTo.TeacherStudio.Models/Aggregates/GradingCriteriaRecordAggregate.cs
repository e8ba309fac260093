namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// A node of a student's grading tree: the criterion with the student's grade. ExactGrade and the
/// display texts are filled by the grade calculation.
/// </summary>
public class GradingCriteriaRecordAggregate : GradingNodeAggregate<GradingCriteriaRecordAggregate>
{
    public GradingCriteria GradingCriteria { get; set; }

    public GradingRecord GradingRecord { get; set; }

    public GradingKey GradingKey { get; set; }

    public Appointment Appointment { get; set; }

    public bool ParentIsCategory { get; set; }

    public double ExactGrade { get; set; }

    public string DisplayGrade { get; set; }

    public string DisplayExactGrade { get; set; }

    public bool IsCategory => GradingCriteria.isCategory;

    public bool IsFinalGrade => GradingCriteria.IsFinalScore();

    public int Weight => GradingCriteria.weight;

    public string DisplayWeight => GradingCriteria.weight.ToString();

    /// <summary>
    /// True if grades hang directly below this node, not only subcategories.
    /// </summary>
    public bool HasGrades => Children.Any(child => !child.IsCategory);
}
