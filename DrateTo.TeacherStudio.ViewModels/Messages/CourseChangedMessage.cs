using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when a course was changed.
    /// </summary>
    public class CourseChangedMessage : MessageBase
    {
        public CourseChangedMessage(Course course)
        {
            Course = course;
        }

        public Course Course { get; private set; }
    }
}
