using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// Defines how a calculated grade is mapped to a grade of the system. Real (0) is the default
/// value.
/// </summary>
public enum RoundingBehavior
{
    /// <summary>
    /// Realles Runden nach natürlichen Regeln
    /// </summary>
    Real,
    /// <summary>
    /// Sofern die Note exakt zwischen zwei Noten liegt, wird diejenige genommen, die im Zeugnis besser bewertet wird
    /// </summary>
    RealPreferBetterGrade,
    /// <summary>
    /// Note wird immer auf- bzw. abgerundet
    /// </summary>
    Up,
    /// <summary>
    /// Like Up, this always rounds, but in the other direction.
    /// </summary>
    Down,
}
