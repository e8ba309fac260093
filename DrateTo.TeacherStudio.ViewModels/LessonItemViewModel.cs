/*
 * List entry for one appointment in the lessons master list. It exposes start and end time,
 * cancellation, room, header, footer and colour, all read from the aggregate on each access. Init
 * must supply a non-null aggregate before use. UpdateUi replaces the appointment and raises change
 * notifications so that bindings re-read the time, cancellation, room, header and footer.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels;

public class LessonItemViewModel : ObservableObject
{
    private AppointmentAggregate _appointmentAggregate;

    public void Init(AppointmentAggregate appointment)
    {
        _appointmentAggregate = appointment ?? throw new ArgumentNullException(nameof(appointment));
    }

    internal void UpdateUi(Appointment appointment)
    {
        _appointmentAggregate.Appointment = appointment;
        if (CourseLesson != null)
        {
            CourseLesson.Appointment = appointment;
        }

        // Every property here is computed from the aggregate, so raising these notifications is
        // enough to refresh the listed bindings.
        OnPropertyChanged(nameof(StartTime));
        OnPropertyChanged(nameof(EndTime));
        OnPropertyChanged(nameof(ShowTime));
        OnPropertyChanged(nameof(IsCancelled));
        OnPropertyChanged(nameof(CancelReason));
        OnPropertyChanged(nameof(Room));
        OnPropertyChanged(nameof(Header));
        OnPropertyChanged(nameof(Footer));
    }

    public AppointmentAggregate Appointment => _appointmentAggregate;

    public string StartTime => _appointmentAggregate.Appointment.startTime.ToString("hh\\:mm");
    public string EndTime => _appointmentAggregate.Appointment.endTime.ToString("hh\\:mm");

    public bool IsLesson => _appointmentAggregate is CourseLessonAggregate;

    public bool ShowTime => !_appointmentAggregate.Appointment.isAllDay;

    public bool IsCancelled => _appointmentAggregate.Appointment.isCancelled;
    public string CancelReason => _appointmentAggregate.Appointment.cancellation;

    private CourseLessonAggregate CourseLesson => _appointmentAggregate as CourseLessonAggregate;
    /// <summary>
    /// Valid only for lessons; for other appointments CourseLesson is null.
    /// </summary>
    public Course Course => CourseLesson.Course;

    public string GroupHeader => _appointmentAggregate.Appointment.GetDisplayDateString();

    public string Header
    {
        get
        {
            // A lesson shows its course title and the first day's short date, joined by " - ".
            // Other appointments show their short description, falling back to the rule's title
            // when the description is empty.
            if (IsLesson)
            {
                return CourseLesson.Course.title + " - " + _appointmentAggregate.Appointment.firstDay.ToShortDateString();
            }
            if (string.IsNullOrEmpty(_appointmentAggregate.Appointment.descriptionShort))
            {
                return _appointmentAggregate.AppointmentRule.title;
            }

            return _appointmentAggregate.Appointment.descriptionShort;
        }
    }

    public string Footer
    {
        get
        {
            // Only lessons have a footer, taken from the lesson's short description.
            if (IsLesson)
            {
                return CourseLesson.Appointment.descriptionShort;
            }

            return string.Empty;
        }
    }

    public string Room
    {
        get
        {
            // The appointment's own room wins over the rule's room. A found room is prefixed, so
            // "B12" becomes "| B12", and the result is empty when neither room is set.
            var room = string.Empty;

            if (!string.IsNullOrEmpty(_appointmentAggregate.Appointment.room))
            {
                room = _appointmentAggregate.Appointment.room;
            }
            else if (!string.IsNullOrEmpty(_appointmentAggregate.AppointmentRule.room))
            {
                room = _appointmentAggregate.AppointmentRule.room;
            }
            if (!string.IsNullOrEmpty(room))
                return "| " + room;
            return string.Empty;
        }
    }

    public string Color => IsLesson ? CourseLesson.Course.courseColor : @"#FF5C5B58";
}
