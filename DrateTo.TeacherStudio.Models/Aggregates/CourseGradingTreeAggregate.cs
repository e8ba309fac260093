/*
 * Holds a course together with the root node of its grading tree.
 */
namespace DrateTo.TeacherStudio.Models;

public class CourseGradingTreeAggregate
{
    public Course Course { get; set; }

    public GradingCriteriaAggregate GradingRoot { get; set; }
}
