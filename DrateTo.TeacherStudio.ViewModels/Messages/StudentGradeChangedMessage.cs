using System.Collections.Generic;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when grades of the given students for a grading criterion of a course changed.
    /// </summary>
    public class StudentGradeChangedMessage : MessageBase
    {
        public StudentGradeChangedMessage(Course course, GradingCriteria gradingCriteria, IList<Student> students, GradeChange change)
        {
            Course = course;
            GradingCriteria = gradingCriteria;
            Students = students;
            Change = change;
        }

        public Course Course { get; private set; }

        public GradingCriteria GradingCriteria { get; private set; }

        public IList<Student> Students { get; private set; }

        public GradeChange Change { get; private set; }
    }
}
