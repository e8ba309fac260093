using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when the appointments of a course were changed.
    /// </summary>
    public class CourseAppointmentsChangedMessage : MessageBase
    {
        public CourseAppointmentsChangedMessage(Course course)
        {
            Course = course;
        }

        public Course Course { get; private set; }
    }
}
