using Avalonia.Controls;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using TeacherStudio.Services;

namespace TeacherStudio.Views;

/// <summary>
/// The grades of one student in one course ("Views.StudentInCourseGradesView"). As a tab of the
/// student page it gets its view model from there; as a page the parameter is
/// "courseId___studentId".
/// </summary>
public partial class StudentGradesView : UserControl, IPage
{
    public StudentGradesView()
    {
        InitializeComponent();
    }

    public async Task Init(object? parameter)
    {
        string[] parms = parameter?.ToString()?.Split("___") ?? [];
        if (parms.Length > 1)
        {
            var dataService = IoC.GetService<IDataService>();
            var course = dataService.GetCourse(Convert.ToInt32(parms[0]));
            var student = dataService.GetStudent(Convert.ToInt32(parms[1]));
            DataContext = IoC.GetService<IRequestScopeFactory>().CreateStudenInCourseGrades(student, course);
        }
    }
}
