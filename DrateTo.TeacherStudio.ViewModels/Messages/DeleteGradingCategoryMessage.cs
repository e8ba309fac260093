using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent for each grading category that was deleted from a course.
    /// </summary>
    public class DeleteGradingCategoryMessage : MessageBase
    {
        public DeleteGradingCategoryMessage(Course course, GradingCriteria gradingCriteria)
        {
            Course = course;
            GradingCriteria = gradingCriteria;
        }

        public Course Course { get; private set; }

        public GradingCriteria GradingCriteria { get; private set; }
    }
}
