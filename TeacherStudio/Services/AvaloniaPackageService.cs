using DrateTo.ServiceInterfaces;

namespace TeacherStudio.Services;

/// <summary>
/// The desktop program is not installed as a store package; its family name is the program name.
/// </summary>
public class AvaloniaPackageService : IPackageService
{
    public string FamilyName => "TeacherStudio";
}
