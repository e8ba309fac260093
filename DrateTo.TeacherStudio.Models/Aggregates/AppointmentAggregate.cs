namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// An appointment with the rule it was made from.
/// </summary>
public class AppointmentAggregate
{
    public Appointment Appointment { get; set; }

    public AppointmentRule AppointmentRule { get; set; }
}
