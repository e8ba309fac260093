/*
 * View model behind a single student's attendance entry for one appointment in one course. Init
 * supplies the records and must run before any property is read. Setters on status, minutes late,
 * homework and material flags and the remark text send changes through the command service, and
 * the returned Attendance replaces the local one. Remark statuses are loaded lazily from the data
 * service and can be attached, detached or edited in place. Update, AttendanceChanged and the
 * dialogs re-raise property notifications so bindings follow the stored record.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using Microsoft.Extensions.Logging;
using Course = DrateTo.TeacherStudio.Models.Course;

namespace DrateTo.TeacherStudio.ViewModels;

public class EditAttendanceViewModel : ObservableRecipient {
#region Fields

    readonly IDataService _dataService;
    readonly IPlatformService _platformService;
    readonly IFlyoutService _flyoutService;
    readonly IContentDialogService _contentDialogService;
    readonly IDispatcherService _dispatcherService;
    readonly IRequestScopeFactory _requestScopeFactory;
    readonly ICommandService _commandService;
    /// <summary>
    /// Current attendance record, reassigned from each command service result, so properties always
    /// read the latest returned copy.
    /// </summary>
    Attendance _attendance;
    CourseMembership _courseMembership;
    Appointment _appointment;
    Student _student;
    /// <summary>
    /// Static, so every instance shares one list built on the first read of AttendanceStati.
    /// </summary>
    static List<AttendanceStatusEnum>? _attendanceStatiCache;
    Course _course;
    /// <summary>
    /// Created on the first StudentVM read and reused afterwards; Update re-initialises it with the
    /// reloaded student instead of replacing it.
    /// </summary>
    StudentInCourseViewModel? _studentCache;

    /// <summary>
    /// Set by Edit and cleared by FinishEditRemarkStatus; while true, SaveRemarkCommand cannot
    /// execute.
    /// </summary>
    bool _isInRemarkStatusEditMode;
    RemarkStatusViewModel? _editRemarkStatus;

    List<AttendanceStatusViewModel>? _attendanceStatiVMs;

    /// <summary>
    /// Lazy cache for RemarkStatuus; setting it to null forces a reload from the data service on
    /// the next read.
    /// </summary>
    ObservableCollection<RemarkStatusViewModel>? _remarkStatuus;
    /// <summary>
    /// Filtered snapshot of RemarkStatuus; it does not follow later changes to that collection
    /// until it is set to null and read again.
    /// </summary>
    ObservableCollection<RemarkStatusViewModel>? _visibleRemarkStatuus;

#endregion

#region Constructor


    /// <summary>
    /// Only stores the services; no record is available until Init runs.
    /// </summary>
    public EditAttendanceViewModel(IDataService dataService, IPlatformService platformService, IFlyoutService flyoutService, IContentDialogService contentDialogService, IRequestScopeFactory requestScopeFactory, IDispatcherService dispatcherService, ICommandService commandService) {
        _dataService = dataService;
        _platformService = platformService;
        _flyoutService = flyoutService;
        _contentDialogService = contentDialogService;
        _requestScopeFactory = requestScopeFactory;
        _dispatcherService = dispatcherService;
        _commandService = commandService;
    }

    /// <summary>
    /// Stores the records every property reads, then derives the displayed minutes late from the
    /// attendance status.
    /// </summary>
    public void Init(Course course, Student student, Appointment appointment, Attendance attendance, CourseMembership courseMembership) {
        _course = course;
        _student = student;
        _appointment = appointment;
        _attendance = attendance;
        _courseMembership = courseMembership;
        ResetMinutesLate();
    }

#endregion

#region Private Methods

    /// <summary>
    /// Only the Late status keeps the stored minutes. For example, an ExcusedLate attendance with
    /// minutesLate 10 shows 0, and so does a Present one.
    /// </summary>
    void ResetMinutesLate() {
        if (_attendance.attendancestatusFK.GetAttendanceStatus() != AttendanceStatusEnum.Late) {
            _minutesLate = 0;
            return;
        }
        _minutesLate = _attendance.minutesLate;
    }

    string ContactIcon => "" + FontIconSymbols.ContactE77B;
    string ClockIcon => "" + FontIconSymbols.ClockED5A;

    /// <summary>
    /// Built once per instance. Late and Missing share the "?" marker and the two excused statuses
    /// share "E"; the clock icon separates the late pair from the person icon.
    /// </summary>
    public List<AttendanceStatusViewModel> AttendanceStatiVMs => _attendanceStatiVMs ??= new List<AttendanceStatusViewModel>() {
        new AttendanceStatusViewModel(AttendanceStatusEnum.Present, Resources.RemarksAttending, ContactIcon),
        new AttendanceStatusViewModel(AttendanceStatusEnum.Missing, Resources.RemarksMissingNoExcuse, ContactIcon, "?"),
        new AttendanceStatusViewModel(AttendanceStatusEnum.Excused, Resources.RemarksExcused, ContactIcon, "E"),
        new AttendanceStatusViewModel(AttendanceStatusEnum.Late, Resources.RemarksLate, ClockIcon, "?"),
        new AttendanceStatusViewModel(AttendanceStatusEnum.ExcusedLate, Resources.RemarksExcusedLate, ClockIcon, "E"),
    };

    public AttendanceStatusViewModel SelectedAttendanceStatus {
        // Throws when the stored status matches no entry; the list holds exactly one entry per
        // status, so Single is otherwise satisfied.
        get => AttendanceStatiVMs.Single(x => _attendance.attendancestatusFK.GetAttendanceStatus() == x.Status);
        // The setter starts the update and returns before it completes; the notifications are
        // raised once the command service returns.
        set {
            if (value is null) {
                return;
            }
            // Selecting the entry that already matches the stored status sends nothing.
            if (_attendance.attendancestatusFK.GetAttendanceStatus() != value.Status) {
                UpdateAttendanceStatus(value.Status);
            }
        }
    }

    /// <summary>
    /// Plain flag with no change notification; it is true only while UpdateVisibleRemarkStatuus
    /// raises its notifications.
    /// </summary>
    public bool IsUpdatingRemarkStatus { get; set; }

    public bool IsInRemarkStatusEditMode {
        get => _isInRemarkStatusEditMode;
        set {
            // Save availability depends on this flag, so the command is told to re-query it on
            // every assignment.
            SetProperty(ref _isInRemarkStatusEditMode, value, nameof(IsInRemarkStatusEditMode));
            SaveRemarkCommand.NotifyCanExecuteChanged();
        }
    }

    public ObservableCollection<RemarkStatusViewModel> RemarkStatuus {
        get {
            if (_remarkStatuus is null) {
                // Remark statuses are sorted by title and each is wrapped through the factory with
                // this view model as owner. HasReusableRemarks reads the backing field, so it is
                // raised here because it can only turn true after this first load.
                _remarkStatuus = new ObservableCollection<RemarkStatusViewModel>(_dataService.GetRemarkStatuus().OrderBy(remarkStatus_ => remarkStatus_.title).Select(remarkStatus => _requestScopeFactory.CreateRemarkStatus(this, remarkStatus)));
                OnPropertyChanged(nameof(HasReusableRemarks));
            }
            return _remarkStatuus;
        }
    }

    public ObservableCollection<RemarkStatusViewModel> VisibleRemarkStatuus {
        get {
            if (_visibleRemarkStatuus is null) {
                // Built from RemarkStatuus, so clearing both caches makes it reflect the data
                // service again.
                _visibleRemarkStatuus = new ObservableCollection<RemarkStatusViewModel>(RemarkStatuus.Where(remarkStatus => remarkStatus.ShowInAttendance));
            }
            return _visibleRemarkStatuus;
        }
    }

    public CourseMembership CourseMembership => _courseMembership;
    public Attendance Attendance => _attendance;
    public Student Student => _student;
    public StudentInCourseViewModel StudentVM => _studentCache ??= _requestScopeFactory.CreateStudentInCourse(_student, _course);

    /// <summary>
    /// Reacts only when both the student and the attendance match this entry. The record is
    /// reloaded from the data service, and an empty property name tells bindings that every
    /// property may have changed.
    /// </summary>
    public void AttendanceChanged(AttendanceChangedMessage msg) {
        if (Student.id == msg.StudentId && _attendance.id == msg.AttendanceId) {
            _attendance = _dataService.GetAttendance(msg.AttendanceId);
            OnPropertyChanged(string.Empty);
        }
    }

    public AttendanceStatusEnum AttendanceStatus {
        get => _attendance.attendancestatusFK.GetAttendanceStatus();
        set {
            // Compares database ids, so assigning the current status does nothing.
            if (_attendance.attendancestatusFK == value.GetDBId()) {
                return;
            }
            UpdateAttendanceStatus(value);
        }
    }

    private async Task UpdateAttendanceStatus(AttendanceStatusEnum attendanceStatus) {
        // The command result replaces the local record, and the status-derived properties are then
        // raised so both the desktop icons and the Android image refresh.
        _attendance = await _commandService.UpdateAttendance(_courseMembership.id, _appointment.id, _attendance.id, attendanceStatus);
        OnPropertyChanged(nameof(AttendanceStatus));
        OnPropertyChanged(nameof(IsPresent));
        OnPropertyChanged(nameof(IsLate));
        OnPropertyChanged(nameof(IsAttendanceIcon));
        OnPropertyChanged(nameof(IsLateIcon));
        OnPropertyChanged(nameof(AttendanceIcon));
        OnPropertyChanged(nameof(AttendanceStatus));
        OnPropertyChanged(nameof(AndroidAttendanceImage));
    }

    /// <summary>
    /// Every AttendanceStatusEnum value from EnumExtensions, computed once for all instances.
    /// </summary>
    public List<AttendanceStatusEnum> AttendanceStati => _attendanceStatiCache ??= EnumExtensions.AsList<AttendanceStatusEnum>().ToList();

    /// <summary>
    /// True for Excused as well as Missing; Late and ExcusedLate count as not missing here.
    /// </summary>
    public bool IsMissing => _attendance.attendancestatusFK.GetAttendanceStatus() == AttendanceStatusEnum.Excused || _attendance.attendancestatusFK.GetAttendanceStatus() == AttendanceStatusEnum.Missing;

    public bool IsAttendanceIcon => AttendanceStatus == AttendanceStatusEnum.Excused || AttendanceStatus == AttendanceStatusEnum.Missing || AttendanceStatus == AttendanceStatusEnum.Present;

    public bool IsLateIcon => AttendanceStatus == AttendanceStatusEnum.Late || AttendanceStatus == AttendanceStatusEnum.ExcusedLate;

    /// <summary>
    /// Example: with _minutesLate at 15 this reads "15 min".
    /// </summary>
    public string IsLateText => $"{_minutesLate} min";

    public string DisplayTitleLateText => $"{Resources.RemarksLate} ( {_minutesLate} {Resources.Minutes} )";

    public bool IsLate => _attendance.attendancestatusFK.GetAttendanceStatus() == AttendanceStatusEnum.Late;

    public bool IsExcused => _attendance.attendancestatusFK.GetAttendanceStatus() == AttendanceStatusEnum.Excused;

    public bool? IsHomeworkMissing {
        get => _attendance.homeworkMissing;
        set {
            // Only a real change is written locally and sent.
            if (_attendance.homeworkMissing == value) {
                return;
            }
            // The flag is set locally first, so the getter already shows the new value before the
            // command returns.
            _attendance.homeworkMissing = value.Value;
            UpdateIsHomeworkMissing(_attendance.homeworkMissing);
        }
    }

    async Task UpdateIsHomeworkMissing(bool isHomeworkMissing) {
        _attendance = await _commandService.ChangeHomeworkMissing(_courseMembership.id, _appointment.id, _attendance.id, _attendance.homeworkMissing);
        OnPropertyChanged(nameof(IsHomeworkMissing));
        OnPropertyChanged(nameof(AndroidHomeworkImage));
    }

    public bool? IsMaterialMissing {
        get => _attendance.materialsMissing;
        set {
            if (_attendance.materialsMissing == value) {
                return;
            }
            // Same pattern as the homework flag: local write, then the command service call, whose
            // result replaces the record.
            _attendance.materialsMissing = value.Value;
            UpdateIsMaterialMissing(_attendance.materialsMissing);
        }
    }

    async Task UpdateIsMaterialMissing(bool isMaterialMissing) {
        _attendance = await _commandService.ChangeMaterialMissing(_courseMembership.id, _appointment.id, _attendance.id, _attendance.materialsMissing);
        OnPropertyChanged(nameof(IsMaterialMissing));
        OnPropertyChanged(nameof(AndroidMaterialImage));
    }

    public Uri RemarksImage {
        get {
            // A null or empty remark shows the empty-remarks asset.
            if (string.IsNullOrEmpty(_attendance.remark)) {
                return new Uri("ms-appx:///Assets/NoRemarks.png", UriKind.Absolute);
            }
            return new Uri("ms-appx:///Assets/Remarks.png", UriKind.Absolute);
        }
    }

    public string AndroidAttendanceImage {
        get {
            switch (_attendance.attendancestatusFK.GetAttendanceStatus()) {
                case AttendanceStatusEnum.Present:
                    return "ic_person.png";
                case AttendanceStatusEnum.Missing:
                    return "ic_person_questionmark.png";
                case AttendanceStatusEnum.Excused:
                    return "ic_person_excused.png";
                case AttendanceStatusEnum.Late:
                    return "ic_time_questionmark.png";
                case AttendanceStatusEnum.ExcusedLate:
                    return "ic_time_excused.png";
                // Any status outside the five known ones shows the plain person image.
                default:
                    return "ic_person.png";
            }
        }
    }

    public string AndroidHomeworkImage {
        get {
            if (_attendance.homeworkMissing) {
                return "ic_book_warning.png";
            }
            return "ic_book.png";
        }
    }

    public string AndroidMaterialImage {
        get {
            if (_attendance.materialsMissing) {
                return "ic_books_warning.png";
            }
            return "ic_books.png";
        }
    }

    public string AndroidRemarksImage {
        get {
            // HasRemarks also counts attached remark statuses, so a remark with no free text still
            // shows the message image.
            if (HasRemarks) {
                return "ic_message.png";
            }
            return "ic_chat_bubble.png";
        }
    }

    public bool IsPresent => _attendance.attendancestatusFK.GetAttendanceStatus() == AttendanceStatusEnum.Present;

    public string Remarks => _attendance.remark;

    /// <summary>
    /// True with either free remark text or at least one attached attendance remark; the second
    /// check queries the data service on every read.
    /// </summary>
    public bool HasRemarks => !string.IsNullOrEmpty(Remarks) || _dataService.GetAttendanceRemarks(_attendance).Count > 0;

    public bool HasReusableRemarks => _remarkStatuus?.Count > 0;

    /// <summary>
    /// Edit buffer for the remark dialog. Changes stay here until SaveRemarkCommand copies them
    /// into the attendance and sends them.
    /// </summary>
    public string EditRemark {
        get => _editRemark;
        set {
            // Compares against the current edit text, so only an actual change is applied.
            if (_editRemark == value) {
                return;
            }
            SetProperty(ref _editRemark, value, nameof(EditRemark));
            OnPropertyChanged(nameof(Remarks));
            OnPropertyChanged(nameof(RemarksImage));
            OnPropertyChanged(nameof(AndroidRemarksImage));
        }
    }

    string _editRemark;

    public int? MinutesLate {
        get => _minutesLate;
        set {
            value ??= 0;
            // Null becomes 0, then the value is clamped to 0 through 120; for example, 150 becomes
            // 120 and -5 becomes 0.
            value = Math.Clamp(value.Value, 0, 120);
            if (_minutesLate != value) {
                _minutesLate = value.Value;
                // Entering minutes also switches the record to Late locally, so the late status
                // and the minutes change together.
                _attendance.attendancestatusFK = AttendanceStatusEnum.Late.GetDBId();
                _attendance.minutesLate = value.Value;
                // MinutesLate is raised at once; the status-related properties follow when the
                // command service returns the updated record.
                UpdateMinutesLate();
                OnPropertyChanged(nameof(MinutesLate));
            }
        }
    }
    private async void UpdateMinutesLate() {
        _attendance = await _commandService.ChangeAttendanceMinutesLate(_courseMembership.id, _appointment.id, _attendance.id, _minutesLate);
        OnPropertyChanged(nameof(AttendanceStatus));
        OnPropertyChanged(nameof(IsPresent));
        OnPropertyChanged(nameof(IsAttendanceIcon));
        OnPropertyChanged(nameof(IsLateIcon));
        OnPropertyChanged(nameof(AttendanceIcon));
        OnPropertyChanged(nameof(AttendanceStatus));
        OnPropertyChanged(nameof(IsLateText));
    }

    /// <summary>
    /// Displayed minutes late. ResetMinutesLate sets it to 0 whenever the status is not Late.
    /// </summary>
    int _minutesLate;
    /// <summary>
    /// Raised from the dispatcher callback in Update after the bindings have been refreshed.
    /// </summary>
    public EventHandler? AttendanceUpdated;
    /// <summary>
    /// Raised by EditAttendanceFlyoutClosed after every status property has been re-raised.
    /// </summary>
    public EventHandler? Finished;

    public RemarkStatusViewModel EditRemarkStatus {
        get => _editRemarkStatus;
        set {
            SetProperty(ref _editRemarkStatus, value, nameof(EditRemarkStatus));
        }
    }

    public int MinutesLateMaximum {
        get {
            // Length of the appointment in whole minutes; for example, 08:00 to 09:30 gives 90.
            var minutes = (int)(_appointment.endTime.Subtract(_appointment.startTime)).TotalMinutes;
            // An appointment spanning exactly 24 hours (1440 minutes) is capped at 120.
            if (minutes == 1440) {
                // Max 2h
                return 120;
            }
            return minutes;
        }
    }

    public string RemarksIcon => HasRemarks ? "" + FontIconSymbols.CommentE7E7 : "\uE91C";
    public string AttendanceIcon => IsLateIcon ? "\uE823" : "" + FontIconSymbols.ContactE77B;
    /// <summary>
    /// Same icon choice as the AttendanceStatiVMs entries; an unknown status gives an empty string.
    /// </summary>
    public string SelectedAttendanceIcon => _attendance.attendancestatusFK.GetAttendanceStatus() switch {
        AttendanceStatusEnum.Present => ContactIcon,
        AttendanceStatusEnum.Missing => ContactIcon,
        AttendanceStatusEnum.Excused => ContactIcon,
        AttendanceStatusEnum.Late => ClockIcon,
        AttendanceStatusEnum.ExcusedLate => ClockIcon,
        _ => string.Empty,
    };
    public string SelectedAttendanceModifierIcon => _attendance.attendancestatusFK.GetAttendanceStatus() switch {
        AttendanceStatusEnum.Missing => "?",
        AttendanceStatusEnum.Excused => "E",
        AttendanceStatusEnum.Late => "?",
        AttendanceStatusEnum.ExcusedLate => "E",
        _ => string.Empty,
    };
#endregion

#region Commands

#region EditRemarkCommand
    RelayCommand<object> _editRemarkCommand;

    /// <summary>
    /// Created on first use; the command parameter is ignored.
    /// </summary>
    public RelayCommand<object> EditRemarkCommand => _editRemarkCommand ??= new(EditRemarkCommandExecute);

    private async void EditRemarkCommandExecute(object frameworkElement) {
        await EditRemarks();
    }

    internal async Task<DialogResult> EditRemarks() {
        // Seeds the buffer with the saved remark, so each dialog starts from the stored text
        // rather than an earlier unsaved edit.
        _editRemark = _attendance.remark;
        return await ShowEditRemarksDialog();
    }

    bool _isDialogActive;

    async Task<DialogResult> ShowEditRemarksDialog() {
        // _isDialogActive is shared with the attendance dialog, so only one of the two dialogs can
        // be open. A second request returns Cancel without showing anything.
        if (_isDialogActive) {
            return DialogResult.Cancel;
        }
        _isDialogActive = true;
        try {
            // Dropping the cache makes the dialog's bindings reload remark statuses from the data
            // service.
            _remarkStatuus = null;
            return await _contentDialogService.ShowAsync(this, Resources.EditRemark, "EditAttendanceRemarkTemplate", Resources.Done, SaveRemarkCommand);
        } finally {
            // Reset in finally so a failed dialog does not keep later dialogs blocked.
            _isDialogActive = false;
        }
    }
#endregion

#region SaveRemarkCommand
    RelayCommand _saveRemarkCommand;

    public RelayCommand SaveRemarkCommand => _saveRemarkCommand ??= new(SaveRemarkCommandExecute, CanSaveRemarkCommand );

    /// <summary>
    /// Saving is blocked while a remark status is being edited inside the same dialog.
    /// </summary>
    bool CanSaveRemarkCommand() => IsInRemarkStatusEditMode == false;

    private async void SaveRemarkCommandExecute() {
        // The record is updated before the command is sent, so Remarks and the image properties
        // already read the new text.
        _attendance.remark = _editRemark;
        await _commandService.UpdateAttendanceRemark(_courseMembership.id, _appointment.id, _attendance.id, _editRemark);
        OnPropertyChanged(nameof(Remarks));
        OnPropertyChanged(nameof(RemarksImage));
        OnPropertyChanged(nameof(AndroidRemarksImage));
        OnPropertyChanged(nameof(HasRemarks));
        OnPropertyChanged(nameof(RemarksIcon));
    }

#endregion

#region EditAttendanceCommand
    RelayCommand<object> _editAttendanceCommand;

    public RelayCommand<object> EditAttendanceCommand => _editAttendanceCommand ??= new RelayCommand<object>(EditAttendanceCommandExecute);

    private async void EditAttendanceCommandExecute(object frameworkElement) {
        await EditAttendance(frameworkElement);
    }

    internal async Task EditAttendance(object frameworkElement) {
        await ShowEditAttendanceDialog();
    }

    private async void EditAttendanceFlyoutClosed() {
        UpdateAllStati();
        Finished?.Invoke(this, new EventArgs());
    }

    private async Task ShowEditAttendanceDialog() {
        // Shares the remark dialog's guard and returns quietly when a dialog is already open.
        if (_isDialogActive) {
            return;
        }
        _isDialogActive = true;
        try {
            await _contentDialogService.ShowAsync(this, Resources.Attendance, "EditAttendanceTemplate", string.Empty, null, Resources.Close, null);
            // Runs after the dialog closes and refreshes the icons and late text that the dialog
            // may have changed.
            OnPropertyChanged(nameof(SelectedAttendanceIcon));
            OnPropertyChanged(nameof(SelectedAttendanceModifierIcon));
            OnPropertyChanged(nameof(IsLate));
            OnPropertyChanged(nameof(IsLateText));
        } finally {
            _isDialogActive = false;
        }
    }
#endregion

#region ToggleMaterialMissingCommand

    RelayCommand _toggleMaterialMissingCommand;

    public RelayCommand ToggleMaterialMissingCommand => _toggleMaterialMissingCommand ??= new RelayCommand(ToggleMaterialMissingCommandExecute);

    private void ToggleMaterialMissingCommandExecute() {
        // Null counts as not missing, so the first toggle sets it to true; the property setter
        // then sends the change.
        IsMaterialMissing = IsMaterialMissing == true ? false : true;
    }
#endregion

#region ToggleHomeworkMissingCommand

    RelayCommand _toggleHomeworkMissingCommand;

    public RelayCommand ToggleHomeworkMissingCommand => _toggleHomeworkMissingCommand ??= new RelayCommand(ToggleHomeworkMissingCommandExecute);

    private void ToggleHomeworkMissingCommandExecute() {
        IsHomeworkMissing = IsHomeworkMissing == true ? false : true;
    }
#endregion

#region AddRemarkStatusCommand

    RelayCommand _addRemarkStatusCommand;

    public RelayCommand AddRemarkStatusCommand => _addRemarkStatusCommand ??= new RelayCommand(AddRemarkStatusCommandExecute);

    private void AddRemarkStatusCommandExecute() {
        // A remark status view model built with no data item counts as a new entry, and Edit
        // switches the dialog into remark status edit mode for it.
        Edit(_requestScopeFactory.CreateRemarkStatus(this, null));
    }


    /// <summary>
    /// Raises every status-derived property, for use when the underlying record changed wholesale.
    /// </summary>
    void UpdateAllStati() {
        OnPropertyChanged(nameof(IsPresent));
        OnPropertyChanged(nameof(IsMissing));
        OnPropertyChanged(nameof(IsHomeworkMissing));
        OnPropertyChanged(nameof(IsMaterialMissing));
        OnPropertyChanged(nameof(IsLate));
        OnPropertyChanged(nameof(IsExcused));
        OnPropertyChanged(nameof(IsAttendanceIcon));
        OnPropertyChanged(nameof(AttendanceStatus));
        OnPropertyChanged(nameof(IsLateIcon));
        OnPropertyChanged(nameof(IsLateText));
        OnPropertyChanged(nameof(AttendanceIcon));
        OnPropertyChanged(nameof(RemarksIcon));
        OnPropertyChanged(nameof(AndroidAttendanceImage));
        OnPropertyChanged(nameof(AndroidHomeworkImage));
        OnPropertyChanged(nameof(AndroidMaterialImage));
        OnPropertyChanged(nameof(AndroidRemarksImage));
        OnPropertyChanged(nameof(SelectedAttendanceStatus));
        OnPropertyChanged(nameof(SelectedAttendanceIcon));
        OnPropertyChanged(nameof(SelectedAttendanceModifierIcon));
    }

    /// <summary>
    /// Swaps in the new records and reloads the student from the data service. The UI-facing work
    /// is queued on the dispatcher: notifications, a fresh visible remark list, AttendanceUpdated,
    /// and re-initialising the student view model.
    /// </summary>
    public void Update(Appointment appointment, Attendance attendance) {
        _appointment = appointment;
        _attendance = attendance;
        ResetMinutesLate();
        _student = _dataService.GetStudent(_student.id);
        _dispatcherService.BeginInvoke(() => {
            UpdateAllStati();
            // Cleared before the notification, so the binding rebuilds the filtered list on its
            // next read.
            _visibleRemarkStatuus = null;
            OnPropertyChanged(nameof(VisibleRemarkStatuus));
            AttendanceUpdated?.Invoke(this, new EventArgs());
            StudentVM.Init(_student);
        }, true);
    }
#endregion
#endregion

#region Other methods

    /// <summary>
    /// Sends one command per selected remark status, in order. The last returned attendance is
    /// passed to Update, so the list needs at least one entry.
    /// </summary>
    public async Task AddAttendanceRemark (List<RemarkStatusViewModel> remarkStatuus) {
        Attendance attendance = null;
        foreach (var remarkStatus in remarkStatuus) {
            attendance = await _commandService.AddAttendanceRemark(remarkStatus.RemarkStatus.id, _appointment.id, _courseMembership.id);
        }
        OnPropertyChanged(nameof(VisibleRemarkStatuus));
        Update(_appointment, attendance);
    }

    public async Task RemoveAttendanceRemark (RemarkStatusViewModel remarkStatus) {
        // Keeps the current attendance record and lets Update reload the student and refresh the
        // bindings.
        await _commandService.RemoveAttendanceRemark(remarkStatus.RemarkStatus.id, _attendance.id);
        OnPropertyChanged(nameof(VisibleRemarkStatuus));
        Update(_appointment, _attendance);
    }

    public IList<AttendanceRemark> GetAttendanceRemarks () {
        return _dataService.GetAttendanceRemarks(_attendance);
    }

    /// <summary>
    /// The edited item is set before the mode flag, so the edit template binds to it as soon as
    /// edit mode turns on.
    /// </summary>
    public void Edit (RemarkStatusViewModel remarkStatus) {
        EditRemarkStatus = remarkStatus;
        IsInRemarkStatusEditMode = true;
    }

    public void FinishEditRemarkStatus (RemarkStatusViewModel remarkStatus, RemarkStatusChange statusChange) {
        // Leaving edit mode first re-enables SaveRemarkCommand through the property setter.
        IsInRemarkStatusEditMode = false;
        EditRemarkStatus = null;
        switch (statusChange) {
            case RemarkStatusChange.Added:
                // Only added or deleted statuses change the collection; a modified one is already
                // the instance in the list.
                RemarkStatuus.Add(remarkStatus);
                break;
            case RemarkStatusChange.Deleted:
                RemarkStatuus.Remove(remarkStatus);
                break;
            case RemarkStatusChange.Modified:
                break;
        }
        // Sent through the ObservableRecipient messenger with this attendance's id whatever the
        // change was.
        Messenger.Send(new UpdateAllAttendancesMessage(_attendance.id));
    }

    internal async Task ToggleAttendanceRemark(RemarkStatusViewModel remarkStatus) {
        // SingleOrDefault throws if the attendance carries the same remark status more than once.
        // Otherwise an existing match means the status is detached, and no match means it is
        // attached.
        if (GetAttendanceRemarks().SingleOrDefault(attendanceRemark_ => attendanceRemark_.remarkStatusFK == remarkStatus.RemarkStatus.id) != null) {
            await RemoveAttendanceRemark(remarkStatus);
        } else {
            await AddAttendanceRemark (new List<RemarkStatusViewModel> { remarkStatus });
        }
    }

    internal bool IsChecked(RemarkStatusViewModel remarkStatus) {
        // Same match as ToggleAttendanceRemark, but with Any, so duplicate entries do not throw
        // here.
        return GetAttendanceRemarks().Any(attendanceRemark_ => attendanceRemark_.remarkStatusFK == remarkStatus.RemarkStatus.id);
    }

    internal void UpdateVisibleRemarkStatuus() {
        // Set for the duration of the notifications, so handlers that run synchronously during
        // them can see that a reload is in progress.
        IsUpdatingRemarkStatus = true;
        try {
            // Both caches are cleared, so the next reads reload remark statuses from the data
            // service and filter them again.
            _remarkStatuus = null;
            _visibleRemarkStatuus = null;
            OnPropertyChanged(nameof(RemarkStatuus));
            OnPropertyChanged(nameof(VisibleRemarkStatuus));
        }
        finally {
            IsUpdatingRemarkStatus = false;
        }
    }
#endregion
}
