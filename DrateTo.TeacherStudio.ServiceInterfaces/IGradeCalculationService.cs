/*
 * Grade calculation in which every member takes the grading system first. CalculateRealGrade
 * returns a double for a grading node; the GetDisplayGrade overloads turn either a raw double or a
 * GradingRecord into text, and the direct variant also takes the criteria and the key.
 */
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ServiceInterfaces
{
    public interface IGradeCalculationService
    {
        /// <summary>
        /// Returns void, so any result has to reach the caller through the node it is given or
        /// through other state.
        /// </summary>
        void CalculateRealGradeAndEnrich(GradingSystemEnum gradingSystem, GradingCriteriaRecordAggregate gradingNode);

        double CalculateRealGrade(GradingSystemEnum gradingSystem, GradingCriteriaRecordAggregate gradingNode);

        string GetDisplayGrade(GradingSystemEnum gradingSystem, double exactGrade);

        string GetDisplayGrade(GradingSystemEnum gradingSystem, GradingRecord gradingRecord);

        string GetDirectDisplayGradeOfGradingRecord(GradingSystemEnum gradingSystem,
            GradingCriteria gradingCriteria, GradingKey gradingKey, GradingRecord gradingRecord);
    }
}
