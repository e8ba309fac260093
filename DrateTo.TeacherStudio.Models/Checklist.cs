/*
 * A titled checklist that may belong to a course or an appointment, with nullable keys for both
 * and an optional due date.
 */
namespace DrateTo.TeacherStudio.Models;

public class Checklist : Model
{
    public Checklist() { }

    public int? courseFK { get; set; }

    public int? appointmentFK { get; set; }

    [NotNull]
    public string title { get; set; }

    public DateTime? dueDate { get; set; }

    [NotNull]
    public string checklisttypeFK { get; set; }
}
