namespace DrateTo.Common;

public static class EnumerableExtensions
{
    /// <summary>
    /// Depth first: each item is followed by its descendants, e.g. a tree's nodes in reading order.
    /// </summary>
    public static IEnumerable<T> RecursiveSelect<T>(this IEnumerable<T> source, Func<T, IEnumerable<T>> childSelector)
    {
        foreach (var item in source)
        {
            yield return item;
            foreach (var child in (childSelector(item) ?? Enumerable.Empty<T>()).RecursiveSelect(childSelector))
            {
                yield return child;
            }
        }
    }
}
