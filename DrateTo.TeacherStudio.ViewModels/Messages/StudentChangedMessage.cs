using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when a student was added to, removed from or changed in a course.
    /// </summary>
    public class StudentChangedMessage : MessageBase
    {
        public StudentChangedMessage(Student student, Course course, StudentChange change)
        {
            Student = student;
            Course = course;
            Change = change;
        }

        public Student Student { get; private set; }

        public Course Course { get; private set; }

        public StudentChange Change { get; private set; }
    }
}
