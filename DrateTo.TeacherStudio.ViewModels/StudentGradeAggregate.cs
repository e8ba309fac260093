/*
 * Holds one student with a grade string and its title, as items of a column's grade list.
 */
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class StudentGradeAggregate
    {
        public string Grade { get; set; }
        public string GradeTitle { get; set; }
        public Student Student { get; set; }
    }
}
