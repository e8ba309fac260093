/*
 * Undefined is 0, and student sorting relies on Female (1) preceding Male (2).
 */
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.Models;

public enum Gender
{
    Undefined,
    Female,
    Male
}
