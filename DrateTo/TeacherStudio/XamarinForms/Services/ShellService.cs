/*
 * Implements IShellService with a settable MenuControl plus menu-toggle and window-size methods
 * whose bodies are empty.
 */
using DrateTo.TeacherStudio.ServiceInterfaces;
using System.Runtime.CompilerServices;


namespace DrateTo.TeacherStudio.XamarinForms.Services;

public class ShellService : IShellService
{
    public object MenuControl { get; set; }
    
    public void ToggleHamburgerMenu()
    {        
    }

    public void SetWindowSize(double width, double height)
    {
    }
}
