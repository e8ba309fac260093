/*
 * Represents one student's attendance record as an item in a checklist that can mark lateness or
 * absence as excused. Init must run before use: it stores the student and the attendance, derives
 * the status from the attendance's status key and builds the student view model used for the
 * title. Title, subtitle, image and icons are computed from that status and the item's checked
 * state. SaveChanges writes the excused status back through the command service and announces the
 * change over the messenger.
 */
using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public class AttendanceListItemViewModel : BaseChecklistItemViewModel
{
    private readonly IDataService _dataService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly ICommandService _commandService;
    private AttendanceStatusEnum _attendanceStatus;
    private Student _student;
    private StudentViewModel? _studentVM;
    private Attendance? _attendance;

    public AttendanceListItemViewModel(IDataService dataService, IRequestScopeFactory requestScopeFactory, ICommandService commandService, ITeacherStudioSettingsService settingsService) : base(settingsService)
    {
        _dataService = dataService;
        _requestScopeFactory = requestScopeFactory;
        _commandService = commandService;
    }

    /// <summary>
    /// Throws if attendance is null, since the status is read from it at once. The status is
    /// captured here and not refreshed, so the display properties reflect the state at Init time.
    /// </summary>
    public void Init(BaseChecklistViewModel parentChecklist, Student student, Attendance attendance)
    {
        base.Init(parentChecklist);

        _student = student;
        _attendance = attendance;
        _attendanceStatus = _attendance!.attendancestatusFK.GetAttendanceStatus();

        _studentVM = _requestScopeFactory.CreateStudent(_student);
    }

    /// <summary>
    /// Stays empty until Init has created the student view model.
    /// </summary>
    public override string DisplayTitle => _studentVM == null ? string.Empty : _studentVM.DisplayName;

    /// <summary>
    /// Shows the stored status, not the excused status a checked item would be saved as.
    /// </summary>
    public override string DisplaySubTitle => _attendanceStatus.GetTitle();

    public StudentViewModel? Student => _studentVM;

    public override Uri Image
    {
        get
        {
            // When checked, Late and Missing show the image of their excused counterpart; every
            // other status always shows its own image.
            if (IsChecked)
            {
                switch (_attendanceStatus)
                {
                    case AttendanceStatusEnum.Late:
                        return new Uri("ms-appx:///Assets/" + AttendanceStatusEnum.ExcusedLate.GetImage(), UriKind.Absolute);
                    case AttendanceStatusEnum.Missing:
                        return new Uri("ms-appx:///Assets/" + AttendanceStatusEnum.Excused.GetImage(), UriKind.Absolute);
                }
            }
            return new Uri("ms-appx:///Assets/" + _attendanceStatus.GetImage(), UriKind.Absolute);
        }
    }

    /// <summary>
    /// Unlike Image, the icon text ignores the checked state.
    /// </summary>
    public override string IconText => _attendanceStatus.GetIcon();

    public override string AndroidIconText
    {
        get
        {
            switch (_attendanceStatus)
            {
                case AttendanceStatusEnum.Late:
                    // Statuses other than Late and Missing get no Android icon text.
                    if (!IsChecked) { return _attendanceStatus.GetAndroidImage(); } else { return AttendanceStatusEnum.ExcusedLate.GetAndroidImage(); };
                case AttendanceStatusEnum.Missing:
                    if (!IsChecked) { return _attendanceStatus.GetAndroidImage(); } else { return AttendanceStatusEnum.Excused.GetAndroidImage(); };
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// Returns ? while unchecked and E once checked, for every status, including those that
    /// SaveChanges leaves unchanged.
    /// </summary>
    public override string? ModifierIcon
    {
        get
        {
            if (!IsChecked)
            {
                return "?";
            }
            return "E";
        }
    }

    public override async Task SaveChanges()
    {
        // Only checked Late or Missing entries are saved. Each becomes its excused counterpart,
        // and a message carries the attendance and student ids so other views can refresh.
        // Unchecked entries and other statuses are left unchanged.
        if (IsChecked)
        {
            switch (_attendanceStatus)
            {
                case AttendanceStatusEnum.Late:
                    await _commandService.UpdateAttendance(0, 0, _attendance!.id, AttendanceStatusEnum.ExcusedLate);
                    // Sent only after the update has been awaited, so receivers that reload find
                    // the new status.
                    base.Messenger.Send<AttendanceChangedMessage>(new AttendanceChangedMessage(_attendance!.id, _student!.id));
                    break;
                case AttendanceStatusEnum.Missing:
                    await _commandService.UpdateAttendance(0, 0, _attendance!.id, AttendanceStatusEnum.Excused);
                    base.Messenger.Send<AttendanceChangedMessage>(new AttendanceChangedMessage(_attendance!.id, _student!.id));
                    break;
            }
        }
    }
}
