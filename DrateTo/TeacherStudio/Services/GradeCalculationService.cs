/*
 * Computes numeric grades for nodes of a grading tree and turns them into display strings. Every
 * public entry point first reloads the calculation and rounding behaviour from the settings
 * service, so a changed setting takes effect on the next call. A category node uses its own
 * recorded grade if it has one, or else combines the ExactGrade values already stored on its
 * children, by weight. A leaf node gets its value from a stored grade or from points through a
 * grading key. double.MinValue marks "no grade", and the display methods show it, or negative
 * infinity, as an empty string or a dash.
 */
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;

namespace DrateTo.TeacherStudio.Services;

public class GradeCalculationService : IGradeCalculationService
{
    private readonly ITeacherStudioSettingsService _settingsService;

    /// <summary>
    /// Copies of the settings, refreshed by InitGrading at the start of each public call; the
    /// private helpers rely on that call having happened.
    /// </summary>
    private GradeCalculationBehavior _gradeCalculationBehavior;
    private RoundingBehavior _roundingBehavior;

    public GradeCalculationService(ITeacherStudioSettingsService settingsService)
    {
        _settingsService = settingsService;
    }

    private void InitGrading()
    {
        _gradeCalculationBehavior = (GradeCalculationBehavior)_settingsService.GradeCalculationBehavior;
        _roundingBehavior = _settingsService.GetRoundingBehavior();
    }

    public void CalculateRealGradeAndEnrich(GradingSystemEnum gradingSystem,
        GradingCriteriaRecordAggregate gradingNode)
    {
        // CalculateRealGrade reads the children's ExactGrade, so children must be enriched before
        // their parent, from the leaves upward.
        InitGrading();
        gradingNode.ExactGrade = CalculateRealGrade(gradingSystem, gradingNode);
        // Categories use the format of the calculation behaviour, and other nodes always use two
        // decimals, so 2.5 is shown as "2.50".
        gradingNode.DisplayExactGrade = gradingNode.ExactGrade == double.NegativeInfinity || gradingNode.ExactGrade == double.MinValue
            ? string.Empty
            : string.Format(gradingNode.IsCategory ? _gradeCalculationBehavior.GetGradeFormat() : "{0:0.00}", gradingNode.ExactGrade);
        gradingNode.DisplayGrade = GetDisplayGrade(gradingSystem, gradingNode.ExactGrade);
    }

    public string GetDisplayGrade(GradingSystemEnum gradingSystem, GradingRecord gradingRecord)
    {
        InitGrading();
        if (gradingRecord == null) return string.Empty;
        // A record that exists but has no grade gets the localized not-graded text instead of a
        // dash.
        if (!gradingRecord.grade.HasValue) return Resources.NotGradedYet;
        return GetDisplayGrade(gradingSystem, gradingSystem.GetCalculatableValue(gradingRecord.grade.Value));
    }

    public string GetDisplayGrade(GradingSystemEnum gradingSystem, double exactGrade)
    {
        InitGrading();
        // The no-grade markers show as a dash; any other value is rounded with the configured
        // behaviour and then mapped to the grading system's display form.
        if (exactGrade == double.NegativeInfinity || exactGrade == double.MinValue) return "-";
        return gradingSystem.GetDisplayValue(gradingSystem.GetRoundedGrade(exactGrade, _roundingBehavior));
    }

    public double CalculateRealGrade(GradingSystemEnum gradingSystem, GradingCriteriaRecordAggregate gradingNode)
    {
        InitGrading();
        // Starts at the no-grade marker and becomes 0.0 only once a child contributes, so a
        // category whose children are all ungraded returns double.MinValue.
        var combinedGrade = double.MinValue;
        var weightsCombined = 0.0;
        if (gradingNode.IsCategory)
        {
            // A grade recorded directly on the category overrides whatever its children hold.
            if (gradingNode.GradingRecord != null && gradingNode.GradingRecord.grade.HasValue)
                return gradingSystem.GetCalculatableValue(gradingNode.GradingRecord.grade.Value);
            foreach (var child in gradingNode.Children)
            {
                var weight = child.Weight;
                var exactGrade = child.ExactGrade;
                // Ungraded children are skipped, so they add to neither the sum nor the total
                // weight. Example: children 2.0 with weight 1 and 3.0 with weight 2 give
                // combinedGrade 8.0 and weightsCombined 3, which are passed to CalculateGrade.
                if (exactGrade == double.MinValue) continue;
                if (combinedGrade == double.MinValue) combinedGrade = 0.0;
                combinedGrade += weight * exactGrade;
                weightsCombined += weight;
            }
        }
        else if (gradingNode.GradingRecord != null)
        {
            return GetGradeValue(gradingSystem, gradingNode.GradingCriteria, gradingNode.GradingKey, gradingNode.GradingRecord);
        }
        else
        {
            return double.MinValue;
        }

        if (combinedGrade == double.MinValue) return combinedGrade;
        // The grading system combines the sum only when the total weight is positive; graded
        // children whose weights add up to zero or less yield no grade.
        if (weightsCombined > 0)
            return gradingSystem.CalculateGrade(_gradeCalculationBehavior, combinedGrade, weightsCombined, _roundingBehavior);
        return double.MinValue;
    }

    public string GetDirectDisplayGradeOfGradingRecord(GradingSystemEnum gradingSystem, GradingCriteria gradingCriteria,
        GradingKey gradingKey, GradingRecord gradingRecord)
    {
        InitGrading();
        if (gradingRecord == null) return string.Empty;
        var value = GetGradeValue(gradingSystem, gradingCriteria, gradingKey, gradingRecord);
        return GetDisplayGrade(gradingSystem, value);
    }

    /// <summary>
    /// A criterion that uses a grading key is scored from points, with the maximum taken from
    /// GetMaxPoints; otherwise the stored grade is converted to a calculable value. Missing points,
    /// a missing grade or a missing record give double.MinValue.
    /// </summary>
    private double GetGradeValue(GradingSystemEnum gradingSystem, GradingCriteria gradingCriteria,
        GradingKey gradingKey, GradingRecord gradingRecord)
    {
        if (gradingRecord != null)
        {
            if (gradingCriteria.UsesGradingKey)
            {
                var gradingKeyMaxPoints = GetMaxPoints(gradingCriteria, gradingKey);
                if (gradingRecord.Points.HasValue)
                    return gradingSystem.CalculateGradeFromPoints(gradingRecord.Points.GetValueOrDefault(), gradingKey, gradingKeyMaxPoints);
                return double.MinValue;
            }
            else if (gradingRecord.grade.HasValue)
                return gradingSystem.GetCalculatableValue(gradingRecord.grade.GetValueOrDefault());

            return double.MinValue;
        }

        return double.MinValue;
    }

    /// <summary>
    /// A maximum set on the criterion wins over the key's own maximum; if neither is set, the
    /// result is 0.
    /// </summary>
    public int GetMaxPoints(GradingCriteria gradingCriteria, GradingKey gradingKey)
    {
        if (gradingCriteria.gradingKeyMaxPoints == null)
            return gradingKey.maxPoints.GetValueOrDefault();
        return gradingCriteria.gradingKeyMaxPoints.GetValueOrDefault();
    }
}
