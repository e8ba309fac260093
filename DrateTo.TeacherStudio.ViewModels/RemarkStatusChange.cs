/*
 * Kinds of change to a remark; None is the zero default.
 */
namespace DrateTo.TeacherStudio.ViewModels
{
    public enum RemarkStatusChange
    {
        None,
        Added,
        Deleted,
        Modified,
    } 
}
