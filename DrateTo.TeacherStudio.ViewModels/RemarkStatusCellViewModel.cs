/*
 * Check cell for one remark status on a student's lesson. Init requires the aggregate, resolves
 * the icon once, and records whether the remark is already set. A click toggles the remark through
 * the command service, stores the state it returns, and raises a change for IsChecked.
 */
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public class RemarkStatusCellViewModel : LessonDetailStudentCellViewModel
{
    private readonly IAttendancesDataService _attendancesDataService;
    private readonly IDataService _dataService;
    private readonly ICommandService _commandService;

    private StudentLessonAggregate _studentLessonAggregate;
    private RemarkStatus _remarkStatus;
    private string _icon;
    private bool _isChecked;

    public RemarkStatusCellViewModel(IAttendancesDataService attendancesDataService, IDataService dataService, ICommandService commandService)
    {
        _attendancesDataService = attendancesDataService;
        _dataService = dataService;
        _commandService = commandService;
    }

    public void Init(StudentLessonAggregate studentLessonAggregate, RemarkStatus remarkStatus)
    {
        _studentLessonAggregate = studentLessonAggregate ?? throw new ArgumentNullException(nameof(studentLessonAggregate));
        _remarkStatus = remarkStatus;
        _icon = _attendancesDataService.GetRemarkStatusIcon(remarkStatus);
        // IsChecked is captured here and changes only through this cell's own toggle. A remark
        // changed elsewhere shows up only after Init runs again.
        _isChecked = _studentLessonAggregate.HasRemark(_remarkStatus);
    }
    public string Title => _remarkStatus.title;
    public string Icon => _icon;

    public bool IsChecked => _isChecked;

    protected override void ClickedCommandExecute(object sender)
    {
        ToggleAttendanceRemark();
    }

    private async void ToggleAttendanceRemark()
    {
        // Without an attendance record the click is ignored and IsChecked keeps its value.
        if (_studentLessonAggregate.Attendance == null)
        {
            return;
        }

        // The checked state comes from the service's result rather than from negating the local
        // flag.
        _isChecked = await _commandService.ToggleAttendanceRemark(_studentLessonAggregate.Attendance.id, _remarkStatus);

        OnPropertyChanged(nameof(IsChecked));
    }
}
