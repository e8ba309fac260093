namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// A running course with its earlier terms. Terms hold the term courses; a term's own Terms stay
/// empty.
/// </summary>
public class CourseAggregate
{
    public Course RunningCourse { get; set; }

    public List<CourseAggregate> Terms { get; set; } = new List<CourseAggregate>();

    public string TermTitle { get; set; }

    public bool IsMemberOfRunningCourse { get; set; }

    public int Id => RunningCourse.id;

    public string Title => RunningCourse.title;

    public string Color => RunningCourse.courseColor;

    public bool HasTerms => Terms?.Count > 0;
}
