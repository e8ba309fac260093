namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The sort options a master-detail list offers.
/// </summary>
public interface ISorting
{
}
