/*
 * Shell controls: a MenuControl slot typed object, a hamburger-menu toggle and a window size
 * setter.
 */
namespace DrateTo.TeacherStudio.ServiceInterfaces
{
    public interface IShellService
    {
        object MenuControl { get; set; }
        void ToggleHamburgerMenu();
        void SetWindowSize(double width, double height);
    }
}
