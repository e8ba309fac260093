/*
 * Describes a grading criterion in the GradingCriteria table, built in two layers. The base layer
 * holds course, grading system, parent criterion, title, weight and a category flag.
 * GradingCriteria adds an optional grading key with its maximum points, and Assign chains through
 * both layers so each copies its own fields.
 */
using System.Text.Json.Serialization;

namespace DrateTo.TeacherStudio.Models;

[Table("GradingCriteria")]
public class GradingCriteriaUntilDataModel16 : Model
{
    #region Public Properties

    public int? courseFK { get; set; }

    [NotNull]
    public string gradingsystemFK { get; set; }

    public int? gradingcriteriaFK { get; set; }

    [NotNull]
    public string title { get; set; }

    public string description { get; set; }

    [NotNull]
    public int weight { get; set; }

    [NotNull]
    public bool isCategory { get; set; }

    /// <summary>
    /// The level in the GradingCriteriaHierarchy, only to be used for view purposes.
    /// </summary>
    [Ignore]
    [JsonIgnore]
    public int Level { get; set; }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// Copies content fields only; id and the view-only Level are not copied, so the target keeps
    /// its identity.
    /// </summary>
    public virtual void Assign(GradingCriteria gradingCriteria)
    {
        courseFK = gradingCriteria.courseFK;
        gradingsystemFK = gradingCriteria.gradingsystemFK;
        gradingcriteriaFK = gradingCriteria.gradingcriteriaFK;
        title = gradingCriteria.title;
        description = gradingCriteria.description;
        weight = gradingCriteria.weight;
        isCategory = gradingCriteria.isCategory;
    }

    /// <summary>
    /// A null parent key marks a criterion as the final score, the top of the hierarchy.
    /// </summary>
    public bool IsFinalScore()
    {
        return gradingcriteriaFK == null;
    }

    public override string ToString()
    {
        return title;
    }

    #endregion Public Methods
}

public class GradingCriteria : GradingCriteriaUntilDataModel16
{
    public int? gradingKeyFk { get; set; }

    public int? gradingKeyMaxPoints { get; set; }

    public override void Assign(GradingCriteria gradingCriteria)
    {
        base.Assign(gradingCriteria);

        gradingKeyFk = gradingCriteria.gradingKeyFk;
        gradingKeyMaxPoints = gradingCriteria.gradingKeyMaxPoints;
    }

    /// <summary>
    /// True whenever a key id is set; gradingKeyMaxPoints is not consulted.
    /// </summary>
    public bool UsesGradingKey => gradingKeyFk != null;
}
