using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when another term was chosen for a student.
    /// </summary>
    public class SelectStudentTermMessage : MessageBase
    {
        public SelectStudentTermMessage(Student student, Course newTerm)
        {
            Student = student;
            NewTerm = newTerm;
        }

        public Student Student { get; private set; }

        public Course NewTerm { get; private set; }
    }
}
