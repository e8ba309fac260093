/*
 * Three grading modes; Tree is the zero default member.
 */
namespace DrateTo.TeacherStudio.ViewModels
{
    public enum GradingMode
    {
        Tree,
        Grades,
        StudentGrades
    }
}
