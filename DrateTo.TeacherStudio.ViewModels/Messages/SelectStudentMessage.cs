using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Asks to show the given student, within the given course when one is set.
    /// </summary>
    public class SelectStudentMessage : MessageBase
    {
        public SelectStudentMessage(Student student, Course course = null)
        {
            Student = student;
            Course = course;
        }

        public Student Student { get; private set; }

        public Course Course { get; private set; }
    }
}
