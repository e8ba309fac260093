/*
 * Whether a grading key counts points earned or mistakes made.
 */
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.Models;

public enum GradingKeyType
{
    Points,
    Mistakes
}
