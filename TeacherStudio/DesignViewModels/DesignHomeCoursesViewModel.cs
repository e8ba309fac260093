/*
 * Supplies fixed sample data for design-time previews: a course list with two entries, each
 * holding only a title that is set once through its constructor.
 */
namespace TeacherStudio.DesignViewModels;

public class DesignCourseViewModel
{
    public DesignCourseViewModel(string title)
    {
        Title = title;
    }

    public string Title { get; private set; }
}

public class DesignHomeCoursesViewModel
{
    public List<DesignCourseViewModel> Courses { get; private set; }

    public DesignHomeCoursesViewModel()
    {
        Courses = new List<DesignCourseViewModel>
        {
            new DesignCourseViewModel("Deutsch 123"),
            new DesignCourseViewModel("Mathe 456"),
        };
    }
}
