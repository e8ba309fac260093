using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// One choosable attendance status: its title, its icon and the small modifier shown on the icon
/// ("?" unexcused, "E" excused).
/// </summary>
public class AttendanceStatusViewModel
{
    public AttendanceStatusViewModel(AttendanceStatusEnum status, string title, string icon, string modifierIcon = "")
    {
        Status = status;
        Title = title;
        Icon = icon;
        ModifierIcon = modifierIcon;
    }

    public AttendanceStatusEnum Status { get; }

    public string Title { get; }

    public string Icon { get; }

    public string ModifierIcon { get; }
}
