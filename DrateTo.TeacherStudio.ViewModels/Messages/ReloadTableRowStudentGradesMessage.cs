using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Asks the grades table to reload the row of the given student.
    /// </summary>
    public class ReloadTableRowStudentGradesMessage : MessageBase
    {
        public ReloadTableRowStudentGradesMessage(Student student)
        {
            Student = student;
        }

        public Student Student { get; private set; }
    }
}
