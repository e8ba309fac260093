using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when the name of a student changed.
    /// </summary>
    public class StudentNameChangedMessage : MessageBase
    {
        public StudentNameChangedMessage(Student student)
        {
            Student = student;
        }

        public Student Student { get; private set; }
    }
}
