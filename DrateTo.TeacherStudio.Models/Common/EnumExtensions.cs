namespace DrateTo.Common;

public static class EnumExtensions
{
    /// <summary>
    /// All values of the enum in declaration order, e.g. to fill a picker.
    /// </summary>
    public static List<T> AsList<T>() where T : struct, Enum
    {
        return Enum.GetValues<T>().ToList();
    }
}
