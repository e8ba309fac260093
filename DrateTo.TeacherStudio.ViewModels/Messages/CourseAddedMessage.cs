using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when a course was added.
    /// </summary>
    public class CourseAddedMessage : MessageBase
    {
        public CourseAddedMessage(Course course)
        {
            Course = course;
        }

        public Course Course { get; private set; }
    }
}
