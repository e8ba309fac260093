/*
 * Presents one attendance of a student in a course as a remark row. The row has a dated title, the
 * attendance remarks joined with the remark statuses that lack an icon, up to three statuses by
 * position, and a command forwarded to the appointment. Init must run after construction and
 * before any member is read, because every property reads the stored course, appointment or
 * attendance. Remark statuses are fetched from the data service once, on first read, and then
 * cached. AppointmentViewModel and AttendanceViewModel are requested from the factory on each
 * read.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using DrateTo.Common;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace DrateTo.TeacherStudio.ViewModels;

public class StudentInCourseRemarkViewModel : ObservableObject
{
    private Student _student;
    private CourseViewModel _course;
    private Appointment _appointment;
    private Attendance _attendance;
    private IRequestScopeFactory _requestScopeFactory;
    private IDataService _dataService;
    private ObservableCollection<RemarkStatusViewModel> _remarkStatuus;

    public StudentInCourseRemarkViewModel(IRequestScopeFactory requestScopeFactory, IDataService dataService)
    {
        _requestScopeFactory = requestScopeFactory;
        _dataService = dataService;
    }

    public void Init(CourseViewModel course, Student student, Appointment appointment, Attendance attendance)
    {
        if (course == null) throw new ArgumentNullException(nameof(course));
        if (student == null) throw new ArgumentNullException(nameof(student));
        if (appointment == null) throw new ArgumentNullException(nameof(appointment));
        if (attendance == null) throw new ArgumentNullException(nameof(attendance));

        _course = course;
        _student = student;
        _appointment = appointment;
        _attendance = attendance;
    }

    public String DisplayTitle => $"{_appointment.firstDay.ToDayString()}, {_appointment.firstDay.DayOfWeekToString()}";

    public CourseViewModel Course => _course;

    /// <summary>
    /// Asks the factory anew on every read, and the command helpers below read it each time they
    /// run.
    /// </summary>
    public AppointmentViewModel Appointment => _requestScopeFactory.CreateAppointment(_course.Course, _appointment);

    public AttendanceViewModel Attendance => _requestScopeFactory.CreateAttendance(_course.Course, _attendance);

    public ObservableCollection<RemarkStatusViewModel> RemarkStatuus
    {
        get
        {
            // Loaded on first read only, so later changes to the attendance's statuses do not
            // appear in this instance.
            return _remarkStatuus ?? (
                _remarkStatuus = new ObservableCollection<RemarkStatusViewModel>(
                _dataService.GetRemarkStatuses(_attendance)
                    .Select(remarkStatus => _requestScopeFactory.CreateRemarkStatus(null, remarkStatus))));
        }
    }

    /// <summary>
    /// Exposes the first three statuses by position, each null when the list is shorter.
    /// </summary>
    public RemarkStatusViewModel? FirstRemarkStatus => RemarkStatuus?.Count > 0 ? RemarkStatuus[0] : null;
    public RemarkStatusViewModel? SecondRemarkStatus => RemarkStatuus?.Count > 1 ? RemarkStatuus[1] : null;
    public RemarkStatusViewModel? ThirdRemarkStatus => RemarkStatuus?.Count > 2 ? RemarkStatuus[2] : null;

    public String Remarks
    {
        get
        {
            // Example: remarks "late" with iconless statuses A and B give "late | A | B"; empty
            // remarks with status A give "A"; with no iconless statuses the remarks are returned
            // unchanged.
            String displayString = Attendance.Remarks;

            var iconlessStatus = RemarkStatuus.Where(remarkStatus => !remarkStatus.HasIcon).ToList();

            // The separator after the remarks is added only when both sides have text.
            if (!String.IsNullOrEmpty(displayString) && iconlessStatus.Count > 0)
                displayString += " | ";

            for (var i = 0; i < iconlessStatus.Count; i++)
            {
                displayString += iconlessStatus[i].Name;

                if (i < iconlessStatus.Count - 1)
                    displayString += " | ";
            }

            return displayString;
        }
    }

    private RelayCommand? _showAppointmentCommand;
    public RelayCommand ShowAppointmentCommand
    {
        get
        {
            return _showAppointmentCommand ?? (_showAppointmentCommand = new RelayCommand(
                showAppointmentCommandExecute, canShowAppointmentCommandExecute));
        }
    }

    private Boolean canShowAppointmentCommandExecute()
    {
        // Enablement mirrors the appointment's own command.
        return Appointment.ShowAppointmentCommand.CanExecute(null);
    }

    private void showAppointmentCommandExecute()
    {
        Appointment.ShowAppointmentCommand.Execute(null);
    }
}
