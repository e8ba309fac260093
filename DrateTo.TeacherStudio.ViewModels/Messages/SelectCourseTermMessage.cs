using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when another term of a course was chosen.
    /// </summary>
    public class SelectCourseTermMessage : MessageBase
    {
        public SelectCourseTermMessage(Course course, Course newTerm)
        {
            Course = course;
            NewTerm = newTerm;
        }

        public Course Course { get; private set; }

        public Course NewTerm { get; private set; }
    }
}
