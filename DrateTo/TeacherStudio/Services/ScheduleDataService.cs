/*
 * Builds the upcoming schedule from the not-blocked appointments in the data service. Appointments
 * are sorted by start, filtered by the rule below and wrapped in aggregates, in that order. Each
 * aggregate carries the appointment's rule, and course lessons also carry their course.
 */
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.Services;

public class ScheduleDataService : IScheduleDataService
{
    private readonly IDataService _dataService;

    private Dictionary<int, AppointmentAggregate> _cachedAppointmentAggregates = new Dictionary<int, AppointmentAggregate>();
    
    public ScheduleDataService(IDataService dataService)
    {
        _dataService = dataService;
    }

    public List<AppointmentAggregate> GetAllNotBlockedAppointments()
    {
        var result = new List<AppointmentAggregate>();
        // Sorting first keeps the result in chronological order and makes nextLesson the earliest
        // lesson.
        var appointmentsOrderedByFirstDay = _dataService.GetAllNotBlockedAppointments()
            .OrderBy(appointment => appointment.FirstDayWithTime).ToList();
        // Because the list is sorted by FirstDayWithTime, this is the earliest lesson, even if it
        // lies in the past.
        var nextLesson = appointmentsOrderedByFirstDay.FirstOrDefault(a => a.IsLesson);
        foreach (var appointment in appointmentsOrderedByFirstDay)
        {
            // Keeps every lesson, plus other entries dated on or after the next lesson or today.
            // If there is no lesson at all, nextLesson is null, and only the check against
            // today applies to a non-lesson appointment.
            if (appointment.IsLesson || (nextLesson != null && appointment.firstDay >= nextLesson.firstDay) ||
                appointment.firstDay >= DateTime.Today)
            {
                // A non-negative courseFK marks a course lesson, which gets its course attached; a
                // negative value gives a plain appointment without a course.
                if (appointment.courseFK >= 0)
                {
                    var lessonAggregate = new CourseLessonAggregate
                    {
                        Appointment = appointment,
                        AppointmentRule = _dataService.GetAppointmentRule(appointment),
                        Course = _dataService.GetCourse(appointment)
                    };
                    result.Add(lessonAggregate);
                }
                else
                {
                    var appointmentAggregate = new AppointmentAggregate
                    {
                        Appointment = appointment,
                        AppointmentRule = _dataService.GetAppointmentRule(appointment)
                    };
                    result.Add(appointmentAggregate);
                }
            }
        }

        return result;
    }
}
