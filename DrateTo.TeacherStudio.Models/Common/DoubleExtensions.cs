/*
 * Lets a NaN check read as value.IsNaN(), passing straight to double.IsNaN.
 */
namespace DrateTo.Common;

public static class DoubleExtensions
{
    public static bool IsNaN(this double value)
    {
        return double.IsNaN(value);
    }
}
