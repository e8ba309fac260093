using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Asks to choose a lesson for grading the given grading criterion of a course.
    /// </summary>
    public class SelectLessonForGradingMessage : MessageBase
    {
        public SelectLessonForGradingMessage(Course course, GradingCriteria gradingCriteria)
        {
            Course = course;
            GradingCriteria = gradingCriteria;
        }

        public Course Course { get; private set; }

        public GradingCriteria GradingCriteria { get; private set; }
    }
}
