namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// A lesson: an appointment of a course.
/// </summary>
public class CourseLessonAggregate : AppointmentAggregate
{
    public Course Course { get; set; }
}
