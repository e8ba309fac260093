using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when the picture of a student changed.
    /// </summary>
    public class StudentImageChangedMessage : MessageBase
    {
        public StudentImageChangedMessage(Student student)
        {
            Student = student;
        }

        public Student Student { get; private set; }
    }
}
