using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Asks to start grading all students of a course for the given grading criterion.
    /// </summary>
    public class StartBatchGradingMessage : MessageBase
    {
        public StartBatchGradingMessage(Course course, GradingCriteria gradingCriteria)
        {
            Course = course;
            GradingCriteria = gradingCriteria;
        }

        public Course Course { get; private set; }

        public GradingCriteria GradingCriteria { get; private set; }
    }
}
