using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// One appointment in the home agenda; tapping it opens the appointment, the grading button opens
/// its grading.
/// </summary>
public class AgendaItemAppointmentViewModel : ObservableObject
{
    private AppointmentViewModel _appointment;

    public void Init(AppointmentViewModel appointment)
    {
        _appointment = appointment;
    }

    public AppointmentViewModel Appointment => _appointment;

    /// <summary>
    /// Only lessons (appointments of a course) are graded.
    /// </summary>
    public bool IsGradingVisible => _appointment?.Appointment?.courseFK != null;

    public bool HasGrades => _appointment?.HasGrades ?? false;

    public ICommand GradeCommand => _appointment?.ShowCreateOrEditCertificateViewCommand;

    public List<MenuItemViewModel> MenuItems => _appointment?.MenuItems;
}
