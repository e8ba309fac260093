using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Asks views of the course to reset to the given state.
    /// </summary>
    public class ResetCourseMessage : MessageBase
    {
        public ResetCourseMessage(Course course)
        {
            Course = course;
        }

        public Course Course { get; private set; }
    }
}
