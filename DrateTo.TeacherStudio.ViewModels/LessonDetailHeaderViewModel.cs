/*
 * Supplies the header text for one appointment in the lesson detail view: a colour, a course
 * title, a time range, a combined display title, and a command that opens the course page. Init
 * must run before any property is read, because every property reads the stored aggregate. An
 * appointment counts as a lesson only when its aggregate is a CourseLessonAggregate. Other
 * appointments get a fixed colour string, an empty title, and a command that does nothing.
 */
using DrateTo.Common;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LL=DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.ViewModels;

public class LessonDetailHeaderViewModel : ObservableObject
{
    private readonly INavigationService _navigationService;
    private AppointmentAggregate _appointmentAggregate;

    public bool IsLesson => _appointmentAggregate is CourseLessonAggregate;

    /// <summary>
    /// Null for appointments that are not lessons, because the `as` cast in CourseLesson yields
    /// null.
    /// </summary>
    public Course Course => CourseLesson?.Course;

    public Appointment Appointment => _appointmentAggregate.Appointment;

    public LessonDetailHeaderViewModel(INavigationService navigationService)
    {
        _navigationService = navigationService;
    }

    public void Init(AppointmentAggregate appointmentAggregate)
    {
        _appointmentAggregate = appointmentAggregate;
    }

    private CourseLessonAggregate CourseLesson => _appointmentAggregate as CourseLessonAggregate;

    public string CourseColor
    {
        get => IsLesson ? Course.courseColor : @"#FF5C5B58";
    }

    public string CourseTitle
    {
        get => IsLesson ? Course.title : string.Empty;
    }

    public string Time
    {
        get
        {
            // For all-day lessons the time text is empty, so DisplayTitle leaves out the bracketed
            // part. Other all-day appointments show the localized full-time label instead.
            if (Appointment.isAllDay)
            {
                if (Course != null)
                {
                    return string.Empty;
                }

                return LL.Resources.FullTime;
            }

            // The end time is appended only when it differs from the start. For example, 08:00 to
            // 09:30 gives "08:00 - 09:30", while a start and end of 08:00 gives just "08:00".
            var result = Appointment.startTime.ToString("hh\\:mm");
            if (Appointment.startTime != Appointment.endTime)
            {
                result += " - " + Appointment.endTime.ToString("hh\\:mm");
            }

            return result;
        }
    }

    public string DisplayTitle
    {
        get
        {
            // Builds the day name, the day string and an optional " (time)" part, then appends the
            // room and the short description, separated by a space and " - ".
            var firstDay = Appointment.firstDay.DayOfWeekToString(true) + ", " + Appointment.firstDay.ToDayString(true);

            var time = Time;
            if (!string.IsNullOrEmpty(time))
            {
                firstDay += " (" + time + ")";
            }

            return $@"{firstDay} {_appointmentAggregate.Appointment.room} - {_appointmentAggregate.Appointment.descriptionShort}";
        }
    }

    private RelayCommand _openCourseCommand;

    /// <summary>
    /// Created on first access and reused afterwards, so bindings always get the same command
    /// instance.
    /// </summary>
    public RelayCommand OpenCourseCommand => _openCourseCommand ?? (_openCourseCommand = new RelayCommand(OpenCourseCommandExecute));

    private void OpenCourseCommandExecute()
    {
        if (!IsLesson)
        {
            return;
        }

        // The course id is passed as a string navigation parameter.
        _navigationService.Navigate("Views.NewCoursesPage", $"{Course.id}");
    }
}
