using DrateTo.Common;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.Models.Factories;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// VM for Dialog to create a new appointment.
/// </summary>
public class AddAttendanceDialogViewModel : AddImplicitAppointmentCreationDialogViewModel
{
    public AddAttendanceDialogViewModel(IDataService dataService
                                        , IRequestScopeFactory requestScopeFactory
                                        , IModelFactory modelFactory
                                        , INavigationService navigationService
                                        , ICommandService commandService) :
        base(dataService, requestScopeFactory, modelFactory, navigationService, commandService)
    {
    }

    /// <summary>
    /// Overridden with an empty body, so this dialog runs no save step of its own.
    /// </summary>
    protected override async Task PerformSave(Course course, Appointment appointment)
    {
    }

    /// <summary>
    /// Navigates only when the course detail view is not already the current page. If it is
    /// showing, the page is left as it is.
    /// </summary>
    protected override void NavigateToConcreteView(Course course, Appointment appointment)
    {
        // as our viewmodel has no view itself, it its necessary to navigate to it's parent view to show it's content  
        if (!NavigationService.IsCurrentPage("Views.CourseDetailView"))
        {
            // The parameter joins the course id and appointment id with three underscores, e.g.
            // "12___34", so the detail view opens with both selected.
            NavigationService.Navigate("Views.CourseDetailView", $"{course.id.ToString()}___{appointment.id.ToString()}", false);
        }
    }
}
