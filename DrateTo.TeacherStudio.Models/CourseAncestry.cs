/*
 * Stores a required pair of integers, courseId and parentId.
 */
namespace DrateTo.TeacherStudio.Models;

public class CourseAncestry : Model
{
    [NotNull]
    public int courseId { get; set; }

    [NotNull]
    public int parentId { get; set; }
}
