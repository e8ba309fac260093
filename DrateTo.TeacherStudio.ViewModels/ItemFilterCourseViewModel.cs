using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Filter entry that keeps only the items of one course; it shows the course title.
/// </summary>
public class ItemFilterCourseViewModel : ItemFilterViewModel
{
    private Course _course;

    public void Init(Course course)
    {
        _course = course ?? throw new ArgumentNullException(nameof(course));
        Init(course.title);
    }

    public Course Course => _course;

    public override bool IsAll => false;
}
