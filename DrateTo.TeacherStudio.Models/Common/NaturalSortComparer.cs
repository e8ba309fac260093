using System.Globalization;

namespace DrateTo.Common;

/// <summary>
/// Compares texts so that numbers inside them count by value: "Class 2" before "Class 10".
/// </summary>
public class NaturalSortComparer<T> : IComparer<T>
{
    #region Private Fields

    private readonly bool _inAscendingOrder;

    #endregion Private Fields

    #region Public Constructors

    public NaturalSortComparer(bool inAscendingOrder = true)
    {
        _inAscendingOrder = inAscendingOrder;
    }

    #endregion Public Constructors

    #region Public Methods

    public int Compare(T x, T y)
    {
        var result = CompareNatural(x?.ToString() ?? string.Empty, y?.ToString() ?? string.Empty);
        return _inAscendingOrder ? result : -result;
    }

    #endregion Public Methods

    #region Private Methods

    /// <summary>
    /// Walks both texts in runs of digits and non-digits. Digit runs compare by value (leading
    /// zeros ignored), other runs by the current culture, ignoring case.
    /// </summary>
    private static int CompareNatural(string x, string y)
    {
        int indexX = 0, indexY = 0;
        while (indexX < x.Length && indexY < y.Length)
        {
            var partX = NextPart(x, ref indexX);
            var partY = NextPart(y, ref indexY);
            int result;
            if (char.IsDigit(partX[0]) && char.IsDigit(partY[0]))
            {
                var numberX = partX.TrimStart('0');
                var numberY = partY.TrimStart('0');
                result = numberX.Length != numberY.Length
                    ? numberX.Length.CompareTo(numberY.Length)
                    : string.CompareOrdinal(numberX, numberY);
            }
            else
            {
                result = string.Compare(partX, partY, CultureInfo.CurrentCulture, CompareOptions.IgnoreCase);
            }
            if (result != 0)
            {
                return result;
            }
        }
        return (x.Length - indexX).CompareTo(y.Length - indexY);
    }

    private static string NextPart(string text, ref int index)
    {
        var start = index;
        var isDigit = char.IsDigit(text[index]);
        while (index < text.Length && char.IsDigit(text[index]) == isDigit)
        {
            index++;
        }
        return text.Substring(start, index - start);
    }

    #endregion Private Methods
}
