using System.Reflection;

namespace DrateTo.Common;

public static class TypeInfoExtensions
{
    /// <summary>
    /// DeclaredProperties of the type and of every base type, most derived first, so inherited
    /// columns of a model are checked as well.
    /// </summary>
    public static IEnumerable<PropertyInfo> GetAllProperties(this TypeInfo typeInfo)
    {
        for (var current = typeInfo; current != null; current = current.BaseType?.GetTypeInfo())
        {
            foreach (var propertyInfo in current.DeclaredProperties)
            {
                yield return propertyInfo;
            }
        }
    }
}
