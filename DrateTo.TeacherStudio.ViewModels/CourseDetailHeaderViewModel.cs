using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>Title, id and colour of the course shown in the course detail pane.</summary>
    public class CourseDetailHeaderViewModel : ObservableObject
    {
        private Course _course;

        public void Init(Course course)
        {
            _course = course;
        }

        public string Title => _course.title;

        public string Description => _course.courseId;

        public string Color => _course.courseColor;
    }
}
