namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// How often a remark state was given to a student.
/// </summary>
public class StudentRemarkStatusAggregate
{
    public RemarkStatus RemarkStatus { get; set; }

    public bool HasIcon { get; set; }

    public string Icon { get; set; }

    public int Sum { get; set; }

    public string Title => RemarkStatus?.title;
}
