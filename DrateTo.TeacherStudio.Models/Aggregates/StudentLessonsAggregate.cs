namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// All lessons of a student in a course.
/// </summary>
public class StudentLessonsAggregate
{
    public Student Student { get; set; }

    public Course Course { get; set; }

    public List<StudentLessonAggregate> Lessons { get; set; } = new List<StudentLessonAggregate>();
}
