/*
 * Maps the Course table in two layers: CourseUntilDataModel10 holds title, courseId, color and a
 * demo flag, and Course adds isHidden.
 */
namespace DrateTo.TeacherStudio.Models;

[Table("Course")]
public class CourseUntilDataModel10 : Model
{
    [NotNull]
    public string title { get; set; }

    public string courseId { get; set; }

    [NotNull]
    public string courseColor { get; set; }

    public bool demoData { get; set; }
}

public class Course : CourseUntilDataModel10
{
    /// <summary>
    /// String conversion of a course yields its title.
    /// </summary>
    public override string ToString()
    {
        return title;
    }

    public bool isHidden { get; set; }
}
