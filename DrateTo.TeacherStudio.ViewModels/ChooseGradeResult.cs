/*
 * Outcomes of choosing a grade; Unknown is the zero default value.
 */
namespace DrateTo.TeacherStudio.ViewModels
{
    public enum ChooseGradeResult
    {
        Unknown,
        Next,
        Previous,
        Changed
    }
}
