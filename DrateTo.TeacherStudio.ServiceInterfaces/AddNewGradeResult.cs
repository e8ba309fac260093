using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ServiceInterfaces;

/// <summary>
/// The grading criteria a new grade was stored under, and whether students were added to it.
/// </summary>
public class AddNewGradeResult
{
    public AddNewGradeResult(GradingCriteria gradingCriteria, bool studentsAdded)
    {
        GradingCriteria = gradingCriteria;
        StudentsAdded = studentsAdded;
    }

    public GradingCriteria GradingCriteria { get; }
    public bool StudentsAdded { get; }
}
