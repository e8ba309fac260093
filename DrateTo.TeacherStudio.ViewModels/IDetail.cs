/*
 * Contract for a detail part whose single member is Update.
 */
namespace DrateTo.TeacherStudio.ViewModels
{
    public interface IDetail
    {
        void Update();
    }
}
