namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// A student with the courses and terms the student joined.
/// </summary>
public class StudentCourseAggregate
{
    public Student Student { get; set; }

    public CourseTreeAggregate JoinedCourses { get; set; }

    /// <summary>
    /// The joined running course or term with this id, or null.
    /// </summary>
    public CourseAggregate GetCourse(int courseId)
    {
        return JoinedCourses?.GetCourse(courseId);
    }
}
