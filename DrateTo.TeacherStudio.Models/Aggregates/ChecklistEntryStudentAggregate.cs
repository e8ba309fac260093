/*
 * Pairs a checklist entry with a student in one object.
 */
namespace DrateTo.TeacherStudio.Models;

public class ChecklistEntryStudentAggregate
{
    public ChecklistEntry ChecklistEntry { get; set; }

    public Student Student { get; set; }
}
