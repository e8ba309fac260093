/*
 * Links an appointment ID to the title of a due criterion.
 */
namespace DrateTo.TeacherStudio.Models;

public class ExamsDueInAppointment
{
    public int appointmentId { get; set; }
    public string criteriaTitle { get; set; }
}
