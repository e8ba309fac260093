namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// One entry of the schedule. Course is null for appointments without a course; LoadingDate is the
/// day the entry was loaded for.
/// </summary>
public class CourseAppointmentAppointmentRuleAggregate
{
    public Appointment Appointment { get; set; }

    public AppointmentRule AppointmentRule { get; set; }

    public Course Course { get; set; }

    public bool IsBirthday { get; set; }

    public bool IsCloudAppointment { get; set; }

    public DateTime LoadingDate { get; set; }
}
