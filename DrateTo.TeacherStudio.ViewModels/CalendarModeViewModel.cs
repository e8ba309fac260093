using DrateTo.Common;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// One entry of the schedule's mode picker: the mode, its long and short name and its icon glyph.
/// </summary>
public class CalendarModeViewModel
{
    public CalendarModeViewModel(CalendarMode mode, string name, string shortName, string icon)
    {
        Mode = mode;
        Name = name;
        ShortName = shortName;
        Icon = icon;
    }

    public CalendarMode Mode { get; }
    public string Name { get; }
    public string ShortName { get; }
    public string Icon { get; }
}
