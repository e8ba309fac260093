using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The attendance cell of a student row in the lesson table; a click opens the student's attendance
/// dialog ("EditAttendanceTemplate") through the cell's EditAttendanceViewModel.
/// </summary>
public class AttendanceStatusCellViewModel : LessonDetailStudentCellViewModel
{
    private readonly IDataService _dataService;
    private readonly IRequestScopeFactory _requestScopeFactory;

    private EditAttendanceViewModel _editAttendance = null!;

    public AttendanceStatusCellViewModel(IDataService dataService, IRequestScopeFactory requestScopeFactory)
    {
        _dataService = dataService;
        _requestScopeFactory = requestScopeFactory;
    }

    public void Init(Course course, Student student, Appointment appointment, Attendance attendance)
    {
        _editAttendance = _requestScopeFactory.CreateNewAttendanceEdit(course, student, appointment, attendance,
            _dataService.GetCourseMembership(course, student));
    }

    /// <summary>
    /// The attendance shown in the cell (status, icon, remarks).
    /// </summary>
    public EditAttendanceViewModel Attendance => _editAttendance;

    protected override async void ClickedCommandExecute(object sender)
    {
        await _editAttendance.EditAttendance(sender);
    }
}
