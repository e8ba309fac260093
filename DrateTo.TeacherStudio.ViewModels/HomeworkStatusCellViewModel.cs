/*
 * Backs one student's homework cell in a lesson row. Init stores the course, student, appointment
 * and attendance, and a click flips the attendance's homework-missing flag through the command
 * service, then raises a change for IsMissing.
 */
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public class HomeworkStatusCellViewModel : LessonDetailStudentCellViewModel
{
    private readonly IDataService _dataService;
    private readonly ICommandService _commandService;

    private Attendance _attendance;
    private Course _course;
    private Student _student;
    private Appointment _appointment;

    public bool IsMissing => _attendance != null && _attendance.homeworkMissing;
    
    public HomeworkStatusCellViewModel(IDataService dataService, ICommandService commandService)
    {
        _commandService = commandService;
        _dataService = dataService;
    }
    
    public void Init(Course course, Student student, Appointment appointment, Attendance attendance)
    {
        _attendance = attendance;
        _course = course;
        _student = student;
        _appointment = appointment;
    }

    protected override void ClickedCommandExecute(object sender)
    {
        ToggleHomework();
    }

    /// <summary>
    /// A click does nothing when there is no attendance record. The membership id is looked up from
    /// the stored course and student, so Init has to run first. The attendance the service returns
    /// replaces the local one, so IsMissing reflects the saved value.
    /// </summary>
    private async void ToggleHomework()
    {
        if (_attendance == null)
        {
            return;
        }

        var membership = _dataService.GetCourseMembership(_course, _student);
        _attendance = await _commandService.ChangeHomeworkMissing(membership.id, _appointment.id, _attendance.id, !_attendance.homeworkMissing);

        OnPropertyChanged(nameof(IsMissing));
    }
}
