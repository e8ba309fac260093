/*
 * Maps each gender sorting strategy to its display text from the localized resources, so the
 * setting can be shown in the user's language.
 */
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels;

public static class GenderSortingStrategyExtensions
{
    public static string GetLocalizedString(this GenderSortingStrategy strategy)
    {
        // Any value outside the three named cases, such as a cast integer, yields an empty string
        // instead of throwing.
        return strategy switch
        {
            GenderSortingStrategy.Ignore => Resources.GenderSortingStrategyIgnore,
            GenderSortingStrategy.FemaleFirst => Resources.GenderSortingStrategyFemaleFirst,
            GenderSortingStrategy.MaleFirst => Resources.GenderSortingStrategyMaleFirst,
            _ => string.Empty,
        };
    }
}
