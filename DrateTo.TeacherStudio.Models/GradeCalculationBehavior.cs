/*
 * Choices for how a computed grade is rounded, truncated or kept exact.
 */
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.Models;

public enum GradeCalculationBehavior
{
    Exact,
    Round100,
    Round10,
    Trunc100,
    Trunc10,
    Trunc,
    RoundGrade,
    RoundUpGrade,
    RoundDownGrade
}
