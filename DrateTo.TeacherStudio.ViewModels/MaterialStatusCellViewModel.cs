/*
 * Backs one student's material cell in a lesson row. Init stores the course, student, appointment
 * and attendance, and a click flips the attendance's materials-missing flag through the command
 * service, then raises a change for IsMissing.
 */
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public class MaterialStatusCellViewModel : LessonDetailStudentCellViewModel
{
    private Attendance _attendance;
    private Course _course;
    private Student _student;
    private Appointment _appointment;

    private readonly IDataService _dataService;
    private readonly ICommandService _commandService;

    public MaterialStatusCellViewModel(IDataService dataService, ICommandService commandService)
    {
        _dataService = dataService;
        _commandService = commandService;
    }
    
    public void Init(Course course, Student student, Appointment appointment, Attendance attendance)
    {
        _course = course;
        _student = student;
        _attendance = attendance;
        _appointment = appointment;
    }

    public bool IsMissing => _attendance != null && _attendance.materialsMissing;
    
    protected override void ClickedCommandExecute(object sender)
    {
        ToggleMaterial();
    }
    
    /// <summary>
    /// A click does nothing when there is no attendance record. The membership id comes from the
    /// stored course and student, so Init has to run first. The attendance the service returns
    /// replaces the local one, so IsMissing reads the saved value.
    /// </summary>
    private async void ToggleMaterial()
    {
        if (_attendance == null)
        {
            return;
        }

        var membership = _dataService.GetCourseMembership(_course, _student);
        _attendance = await _commandService.ChangeMaterialMissing(membership.id, _appointment.id, _attendance.id, !_attendance.materialsMissing);

        OnPropertyChanged(nameof(IsMissing));
    }
}
