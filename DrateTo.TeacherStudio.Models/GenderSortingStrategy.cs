/*
 * Chooses how student sorting treats gender; Ignore skips the gender step entirely.
 */
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.Models;

public enum GenderSortingStrategy
{
    Ignore,
    FemaleFirst,
    MaleFirst
}
