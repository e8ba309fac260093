/*
 * One entry of a checklist, optionally tied to a student, with a remark and a completion flag.
 */
namespace DrateTo.TeacherStudio.Models;

public class ChecklistEntry : Model
{
    public ChecklistEntry() { }

    public int checklistFK { get; set; }

    public int? studentFK { get; set;}

    public String remark { get; set; }

    public bool completed { get; set; }
}
