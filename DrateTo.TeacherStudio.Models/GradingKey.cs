/*
 * A named grading key for a course and grading system, optionally tied to one criterion. Its
 * limits are kept as a single string, alongside optional maximum points, a percent flag and an
 * integer type.
 */
namespace DrateTo.TeacherStudio.Models;

public class GradingKey : Model
{
    #region Public Properties

    [NotNull]
    public int courseFK { get; set; }

    [NotNull]
    public string gradingSystemFK { get; set; }

    public int? gradingCriteriaFK { get; set; }

    [NotNull]
    public string name { get; set; }

    [NotNull]
    public string limits { get; set; }

    public int? maxPoints { get; set; }

    [NotNull]
    public bool usePercent { get; set; }

    [NotNull]
    public int type { get; set; }

    #endregion Public Properties
}
