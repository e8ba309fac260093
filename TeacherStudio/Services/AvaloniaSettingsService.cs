using System;
using System.Globalization;
using System.IO;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;

namespace TeacherStudio.Services;

/// <summary>
/// Keeps settings in settings.json in the local folder, keyed by the name of a property given as
/// an expression. Bool, Int32, Double, Single and String are stored as JSON values; Int64 and
/// Decimal as invariant strings, DateTime as yyyyMMddHHmmss and Guid as its string form.
/// </summary>
public class AvaloniaSettingsService : ISettingsService
{
    private readonly object _locker = new();
    private readonly string _filePath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "TeacherStudio", "settings.json");
    private JsonObject _values = new();

    public AvaloniaSettingsService()
    {
        Load();
    }

    public void Load()
    {
        lock (_locker)
        {
            _values = File.Exists(_filePath) ? JsonNode.Parse(File.ReadAllText(_filePath)) as JsonObject ?? new JsonObject() : new JsonObject();
        }
    }

    public void Save()
    {
        lock (_locker)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_filePath)!);
            File.WriteAllText(_filePath, _values.ToJsonString());
        }
    }

    public Task SaveFileAsync<T>(T t, string filename) where T : class
    {
        throw new NotSupportedException();
    }

    public Task<T> RestoreFileAsync<T>(string filename) where T : class
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Returns defaultValue when the key is absent. A nullable T is read as its underlying type.
    /// </summary>
    public T GetValueOrDefault<T>(Expression<Func<T>> key, T defaultValue)
    {
        lock (_locker)
        {
            if (!_values.TryGetPropertyValue(GetPropertyName(key), out var node) || node == null)
                return defaultValue;

            var tType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            var typeCode = Type.GetTypeCode(tType);
            object value = typeCode switch
            {
                TypeCode.Boolean => node.GetValue<bool>(),
                TypeCode.Int32 => node.GetValue<int>(),
                TypeCode.Int64 => Convert.ToInt64(node.GetValue<string>(), CultureInfo.InvariantCulture),
                TypeCode.Double => node.GetValue<double>(),
                TypeCode.Single => node.GetValue<float>(),
                TypeCode.Decimal => Convert.ToDecimal(node.GetValue<string>(), CultureInfo.InvariantCulture),
                TypeCode.String => node.GetValue<string>(),
                // An empty or blank date string yields defaultValue.
                TypeCode.DateTime => string.IsNullOrWhiteSpace(node.GetValue<string>())
                    ? (object)defaultValue
                    : DateTime.ParseExact(node.GetValue<string>(), "yyyyMMddHHmmss", CultureInfo.InvariantCulture),
                _ when tType == typeof(Guid) => Guid.TryParse(node.GetValue<string>(), out var guid) ? guid : Guid.Empty,
                _ => throw new ArgumentException($"Value of type {typeCode} is not supported.")
            };
            return value == null ? defaultValue : (T)value;
        }
    }

    /// <summary>
    /// The storage type follows T, not the runtime type of value. A null value removes the key.
    /// </summary>
    public bool AddOrUpdateValue<T>(Expression<Func<T>> key, object value)
    {
        var propertyName = GetPropertyName(key);
        var tType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        var typeCode = Type.GetTypeCode(tType);
        lock (_locker)
        {
            if (value == null)
            {
                _values.Remove(propertyName);
                return true;
            }

            _values[propertyName] = typeCode switch
            {
                TypeCode.Boolean => JsonValue.Create(Convert.ToBoolean(value)),
                TypeCode.Int32 => JsonValue.Create(Convert.ToInt32(value, CultureInfo.InvariantCulture)),
                TypeCode.Int64 or TypeCode.Decimal => JsonValue.Create(Convert.ToString(value, CultureInfo.InvariantCulture)),
                TypeCode.Double => JsonValue.Create(Convert.ToDouble(value, CultureInfo.InvariantCulture)),
                TypeCode.Single => JsonValue.Create(Convert.ToSingle(value, CultureInfo.InvariantCulture)),
                TypeCode.String => JsonValue.Create(Convert.ToString(value)),
                TypeCode.DateTime => JsonValue.Create(((DateTime)value).ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)),
                _ when value is Guid => JsonValue.Create(value.ToString()),
                _ => throw new ArgumentException($"Value of type {typeCode} is not supported.")
            };
        }
        return true;
    }

    /// <summary>
    /// Only a direct property access such as () =&gt; Foo is accepted; its name is the key.
    /// </summary>
    private static string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
    {
        if (propertyExpression?.Body is not MemberExpression { Member: PropertyInfo property })
            throw new ArgumentException("Argument is not a property", nameof(propertyExpression));
        return property.Name;
    }
}
