namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// How often a student was late, absent or missed homework or material in a course.
/// </summary>
public class StudentAttendanceSumAggregate
{
    public Student Student { get; set; }

    public Course Course { get; set; }

    public int LateCount { get; set; }

    public int LateExcusedCount { get; set; }

    public int MissingCount { get; set; }

    public int MissingNoExcuseCount { get; set; }

    public int MissingWithExcuseCount { get; set; }

    public int NoHomeworkCount { get; set; }

    public int NoMaterialCount { get; set; }

    public List<StudentRemarkStatusAggregate> RemarksStatuus { get; } = new List<StudentRemarkStatusAggregate>();
}
