using System.Collections.Generic;
using System.Linq;

namespace DrateTo.TeacherStudio.ViewModels
{
    public static class StudentGroupHelper
    {
        /// <summary>
        /// Groups the students by the first letter of their display name, keeping the order in
        /// which they are given.
        /// </summary>
        public static IEnumerable<Group<StudentViewModel>> GroupStudentsByName(List<StudentViewModel> students)
        {
            return students
                .GroupBy(student => string.IsNullOrEmpty(student.DisplayName)
                    ? "#"
                    : student.DisplayName.Substring(0, 1).ToUpperInvariant())
                .Select(group => new Group<StudentViewModel>(group.Key, group));
        }
    }
}
