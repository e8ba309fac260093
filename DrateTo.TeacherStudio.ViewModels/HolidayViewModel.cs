using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// A holiday region to choose in the schedule options; Name is the region's display name. Without
/// a holiday it stands for "no regional holidays".
/// </summary>
public class HolidayViewModel
{
    public void Init(Holiday holiday)
    {
        Holiday = holiday;
    }

    public Holiday Holiday { get; private set; }

    public string RegionCode => Holiday?.regionCode;

    public string Name => Holiday == null ? Resources.NoHolidays : Holiday.GetDisplayName();
}
