using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Asks to grade all students for the given grading criterion.
    /// </summary>
    public class PerformBatchGradingMessage : MessageBase
    {
        public PerformBatchGradingMessage(GradingCriteria gradingCriteria)
        {
            GradingCriteria = gradingCriteria;
        }

        public GradingCriteria GradingCriteria { get; private set; }
    }
}
