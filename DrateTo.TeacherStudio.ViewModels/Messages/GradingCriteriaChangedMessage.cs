using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Carries a grading criterion whose values were changed.
    /// </summary>
    public class GradingCriteriaChangedMessage : MessageBase
    {
        public GradingCriteriaChangedMessage(GradingCriteria gradingCriteria)
        {
            GradingCriteria = gradingCriteria;
        }

        public GradingCriteria GradingCriteria { get; private set; }
    }
}
