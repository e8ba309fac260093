/*
 * Joins a student to a course by required keys and carries an optional remark.
 */
namespace DrateTo.TeacherStudio.Models;

public class CourseMembership : Model
{
    [NotNull]
    public int studentFK { get; set; }

    [NotNull]
    public int courseFK { get; set; }

    public string remark { get; set; }

    /// <summary>
    /// Shallow copy that keeps the same id.
    /// </summary>
    public CourseMembership Clone()
    {
        return MemberwiseClone() as CourseMembership;
    }
}
