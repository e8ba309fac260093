using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The grade of one student (course membership) in a grading criterion and everything under it.
/// double.MinValue means no grade, as in GradeCalculationService.
/// </summary>
public static class GradingSystemCumulativeGradeExtensions
{
    /// <summary>
    /// Reads the records, keys and child criteria from the data service.
    /// </summary>
    public static double GetCumulativeGrade(this GradingSystemEnum gradingSystem, CourseMembership courseMembership,
        GradingCriteria gradingCriteria, bool useOverwrittenGrade, IDataService dataService,
        GradeCalculationBehavior gradeCalculationBehavior, RoundingBehavior roundingBehavior, GradingKey gradingKey)
    {
        return GetCumulativeGrade(gradingSystem, gradingCriteria, gradingKey, useOverwrittenGrade,
            criteria => dataService.GetGradingRecord(criteria, courseMembership),
            criteria => dataService.GetGradingKey(criteria),
            criteria => dataService.GetGradingCriterias(criteria),
            gradeCalculationBehavior, roundingBehavior);
    }

    /// <summary>
    /// Reads the records, keys and child criteria from a student's cache of (criterion, record,
    /// key), which holds every criterion of the course.
    /// </summary>
    public static double GetCumulativeGrade(this GradingSystemEnum gradingSystem, CourseMembership courseMembership,
        GradingCriteria gradingCriteria, bool useOverwrittenGrade, List<(GradingCriteria, GradingRecord, GradingKey)> gradeCache,
        GradeCalculationBehavior gradeCalculationBehavior, RoundingBehavior roundingBehavior, GradingKey gradingKey)
    {
        return GetCumulativeGrade(gradingSystem, gradingCriteria, gradingKey, useOverwrittenGrade,
            criteria => gradeCache.FirstOrDefault(entry => entry.Item1 != null && entry.Item1.id == criteria.id).Item2,
            criteria => gradeCache.FirstOrDefault(entry => entry.Item1 != null && entry.Item1.id == criteria.id).Item3,
            criteria => gradeCache.Where(entry => entry.Item1 != null && entry.Item1.gradingcriteriaFK == criteria.id)
                .Select(entry => entry.Item1).ToList(),
            gradeCalculationBehavior, roundingBehavior);
    }

    /// <summary>
    /// A category averages the grades of its children by weight, skipping children without a
    /// grade; with useOverwrittenGrade a grade entered on the category itself counts instead. A
    /// test gives the grade its points earn under its grading key, or else the grade entered.
    /// </summary>
    private static double GetCumulativeGrade(GradingSystemEnum gradingSystem, GradingCriteria gradingCriteria,
        GradingKey gradingKey, bool useOverwrittenGrade,
        Func<GradingCriteria, GradingRecord> getRecord, Func<GradingCriteria, GradingKey> getKey,
        Func<GradingCriteria, IList<GradingCriteria>> getChildren,
        GradeCalculationBehavior gradeCalculationBehavior, RoundingBehavior roundingBehavior)
    {
        if (gradingCriteria == null) return double.MinValue;
        var gradingRecord = getRecord(gradingCriteria);

        if (gradingCriteria.isCategory)
        {
            if (useOverwrittenGrade && gradingRecord?.grade != null)
                return gradingSystem.GetCalculatableValue(gradingRecord.grade.Value);

            var combinedGrade = double.MinValue;
            var weightsCombined = 0.0;
            foreach (var child in getChildren(gradingCriteria) ?? new List<GradingCriteria>())
            {
                var childGrade = GetCumulativeGrade(gradingSystem, child, getKey(child), true, getRecord, getKey,
                    getChildren, gradeCalculationBehavior, roundingBehavior);
                if (childGrade == double.MinValue || childGrade == double.NegativeInfinity) continue;
                if (combinedGrade == double.MinValue) combinedGrade = 0.0;
                combinedGrade += child.weight * childGrade;
                weightsCombined += child.weight;
            }

            if (combinedGrade == double.MinValue || weightsCombined <= 0) return double.MinValue;
            return gradingSystem.CalculateGrade(gradeCalculationBehavior, combinedGrade, weightsCombined, roundingBehavior);
        }

        if (gradingRecord == null) return double.MinValue;
        if (gradingCriteria.UsesGradingKey)
        {
            gradingKey ??= getKey(gradingCriteria);
            if (gradingKey == null || !gradingRecord.Points.HasValue) return double.MinValue;
            var maxPoints = gradingCriteria.gradingKeyMaxPoints ?? gradingKey.maxPoints.GetValueOrDefault();
            return gradingSystem.CalculateGradeFromPoints(gradingRecord.Points.Value, gradingKey, maxPoints);
        }

        return gradingRecord.grade.HasValue
            ? gradingSystem.GetCalculatableValue(gradingRecord.grade.Value)
            : double.MinValue;
    }
}
