/*
 * Cell showing whether a student's attendance has a remark, which opens the remarks editor on
 * click. HasRemarks is true only when an attendance exists and its remark is non-empty, and Icon
 * picks one of two glyphs from that. The editor view model comes from the request scope factory
 * together with the course membership.
 */
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public class RemarksStatusCellViewModel : LessonDetailStudentCellViewModel
{
    private readonly IDataService _dataService;
    private readonly IRequestScopeFactory _requestScopeFactory;

    private Attendance _attendance;
    private Course _course;
    private Student _student;
    private Appointment _appointment;
    private EditAttendanceViewModel _editAttendance;

    public RemarksStatusCellViewModel(IDataService dataService, IRequestScopeFactory requestScopeFactory)
    {
        _dataService = dataService;
        _requestScopeFactory = requestScopeFactory;
    }

    public void Init(Course course, Student student, Appointment appointment, Attendance attendance)
    {
        _course = course;
        _student = student;
        _appointment = appointment;
        _attendance = attendance;
    }

    public bool HasRemarks => _attendance != null && !string.IsNullOrEmpty(_attendance.remark);
    public string Icon => HasRemarks ? "\uE7E7" : "\uE91C";

    protected override void ClickedCommandExecute(object sender)
    {

        EditRemarks();
    }

    /// <summary>
    /// Does nothing when there is no attendance record. Each click creates a new editor and keeps
    /// it in _editAttendance.
    /// </summary>
    private async void EditRemarks()
    {
        if (_attendance == null)
        {
            return;
        }

        var membership = _dataService.GetCourseMembership(_course, _student);
        _editAttendance = _requestScopeFactory.CreateNewAttendanceEdit(_course, _student, _appointment, _attendance, membership);
        var result = await _editAttendance.EditRemarks();
        // Only an OK result broadcasts an update for this attendance id.
        if (result == DialogResult.OK)
        {
            Messenger.Send(new UpdateAllAttendancesMessage(_attendance.id));
        }
        // Both properties are raised after any result. They re-read the remark from the attendance
        // held here.
        OnPropertyChanged(nameof(HasRemarks));
        OnPropertyChanged(nameof(Icon));
    }
}
