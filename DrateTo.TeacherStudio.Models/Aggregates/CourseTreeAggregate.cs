namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// All running courses, each with its terms.
/// </summary>
public class CourseTreeAggregate
{
    public List<CourseAggregate> RunningCourses { get; } = new List<CourseAggregate>();

    /// <summary>
    /// The running courses that are, or have a term that is, one of the given courses.
    /// </summary>
    public IEnumerable<CourseAggregate> GetRunningMemberCourses(int[] courseIds)
    {
        return RunningCourses.Where(course => courseIds.Contains(course.Id)
            || course.Terms.Any(term => courseIds.Contains(term.Id))).ToList();
    }

    /// <summary>
    /// The terms of the running course that are among the given courses.
    /// </summary>
    public List<CourseAggregate> GetTerms(int runningCourseId, int[] courseIds)
    {
        var runningCourse = RunningCourses.FirstOrDefault(course => course.Id == runningCourseId);
        return runningCourse?.Terms.Where(term => courseIds.Contains(term.Id)).ToList() ?? new List<CourseAggregate>();
    }

    /// <summary>
    /// The running course or term with this id, or null.
    /// </summary>
    public CourseAggregate GetCourse(int courseId)
    {
        return RunningCourses.FirstOrDefault(course => course.Id == courseId)
            ?? RunningCourses.SelectMany(course => course.Terms).FirstOrDefault(term => term.Id == courseId);
    }
}
