/*
 * Gives each grade calculation behavior two display helpers: a localized label from the resources,
 * and a composite format string that sets how many decimals a grade is shown with. Both switches
 * cover the same nine values and return an empty string for anything else.
 */
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels;

public static class GradeCalculationBehaviorExtensions
{
    public static string GetLocalizedString(this GradeCalculationBehavior behavior)
    {
        return behavior switch
        {
            GradeCalculationBehavior.Exact => Resources.GradeCalculationBehaviorExact,
            GradeCalculationBehavior.Round100 => Resources.GradeCalculationBehaviorRound100,
            GradeCalculationBehavior.Round10 => Resources.GradeCalculationBehaviorRound10,
            GradeCalculationBehavior.Trunc100 => Resources.GradeCalculationBehaviorTrunc100,
            GradeCalculationBehavior.Trunc10 => Resources.GradeCalculationBehaviorTrunc10,
            GradeCalculationBehavior.Trunc => Resources.GradeCalculationBehaviorTrunc,
            GradeCalculationBehavior.RoundGrade => Resources.GradeCalculationBehaviorRoundGrade,
            GradeCalculationBehavior.RoundUpGrade => Resources.GradeCalculationBehaviorRoundUpGrade,
            GradeCalculationBehavior.RoundDownGrade => Resources.GradeCalculationBehaviorRoundDownGrade,
            _ => string.Empty,
        };
    }

    /// <summary>
    /// The result is meant for string.Format with the grade as argument zero; the custom pattern
    /// itself rounds to its digits, so 2.345 under Round10 shows as 2.3.
    /// </summary>
    public static string GetGradeFormat(this GradeCalculationBehavior behavior)
    {
        // An unknown behavior gives an empty format, and string.Format then returns an empty
        // string, so no grade text appears.
        return behavior switch
        {
            GradeCalculationBehavior.Exact => "{0:0.00}",
            GradeCalculationBehavior.Round100 => "{0:0.00}",
            GradeCalculationBehavior.Round10 => "{0:0.0}",
            GradeCalculationBehavior.Trunc100 => "{0:0.00}",
            GradeCalculationBehavior.Trunc10 => "{0:0.0}",
            GradeCalculationBehavior.Trunc => "{0:0}",
            GradeCalculationBehavior.RoundGrade => "{0:0.00}",
            GradeCalculationBehavior.RoundUpGrade => "{0:0.00}",
            GradeCalculationBehavior.RoundDownGrade => "{0:0.00}",
            _ => string.Empty,
        };
    }
}
