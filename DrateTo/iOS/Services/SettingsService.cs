/*
 * Stores typed settings in NSUserDefaults, keyed by the name of a property picked out with a
 * lambda such as () => Foo. Reads and writes dispatch on the TypeCode of T, unwrap Nullable, and
 * share one lock. Int64, decimal, DateTime and Guid values are kept as strings, and the other
 * types use the native typed slots. Each write calls Synchronize. Load, Save and SetValue do
 * nothing, and the file methods throw NotSupportedException.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;
using Foundation;

namespace DrateTo.iOS.Services
{
    public class SettingsService : ISettingsService
    {
        /// <summary>
        /// Serializes access to the defaults; both GetValueOrDefault and the private
        /// AddOrUpdateValue take this lock.
        /// </summary>
        private readonly object locker = new();

        public SettingsService()
        {

        }


        public void Load()
        {
        }

        public Task<T> RestoreFileAsync<T>(string filename) where T : class
        {
            throw new NotSupportedException();
        }

        #region Setting Constants

        private DateTime ConvertToDateTime(string value)
        {
            // The stored form is 14 digits, yyyyMMddHHmmss, in the invariant culture. Fractions of
            // a second and DateTimeKind are not kept, so parsed values come back with Unspecified
            // kind.
            return DateTime.ParseExact(value, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }

        private string ConvertToString(DateTime value)
        {
            return value.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }

        public T GetValueOrDefault<T>(Expression<Func<T>> key, T defaultValue)
        {
            lock (locker)
            {
                var propertyName = GetPropertyName(key);
                var userDefaults = NSUserDefaults.StandardUserDefaults;
                // A missing key returns defaultValue before any type dispatch, so an unsupported
                // type throws only once a value has been stored under that key.
                if (userDefaults.ValueForKey(new NSString(propertyName)) is null)
                    return defaultValue;

                var tType = typeof(T);
                // Nullable types are read as their underlying type, so int? takes the Int32
                // branch.
                if (tType.IsGenericType && tType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    tType = Nullable.GetUnderlyingType(tType);

                object value = null;
                var typeCode = Type.GetTypeCode(tType);

                switch (typeCode)
                {
                    case TypeCode.Boolean:
                        value = userDefaults.BoolForKey(propertyName);
                        break;

                    case TypeCode.Int32:
                        // IntForKey returns nint, and the unchecked cast keeps the low 32 bits.
                        value = unchecked((int)userDefaults.IntForKey(propertyName));
                        break;

                    case TypeCode.Int64:
                        // Convert.ToInt64 of a null string gives 0, while a non-numeric string
                        // throws FormatException.
                        value = Convert.ToInt64(userDefaults.StringForKey(propertyName), CultureInfo.InvariantCulture);
                        break;

                    case TypeCode.Double:
                        value = userDefaults.DoubleForKey(propertyName);
                        break;

                    case TypeCode.Single:
                        value = unchecked((float)userDefaults.FloatForKey(propertyName));
                        break;

                    case TypeCode.DateTime:
                        var s = userDefaults.StringForKey(propertyName);
                        if (string.IsNullOrWhiteSpace(s))
                        {
                            // A blank stored date falls back to defaultValue.
                            value = defaultValue;
                        }
                        else
                        {
                            // The cast through object is needed because T is generic; this branch
                            // returns without reaching the null check below.
                            return (T)(object)ConvertToDateTime(s);
                        }
                        break;

                    case TypeCode.String:
                        value = userDefaults.StringForKey(propertyName);
                        break;

                    case TypeCode.Decimal:
                        // This branch parses decimal in the same way as Int64, from an invariant
                        // string.
                        value = Convert.ToDecimal(userDefaults.StringForKey(propertyName), CultureInfo.InvariantCulture);
                        break;

                    default:

                        // Guid is chosen by the runtime type of defaultValue, not by T. A null
                        // default for Guid? therefore reaches the ArgumentException.
                        if (defaultValue is Guid)
                        {
                            Guid res = Guid.Empty;
                            var s2 = userDefaults.StringForKey(propertyName);
                            if (string.IsNullOrWhiteSpace(s2))
                            {
                                value = res;
                            }
                            else
                            {
                                // TryParse leaves Guid.Empty in res when the text does not parse.
                                Guid.TryParse(s2, out res);
                                value = res;
                            }

                        }
                        else
                        {
                            throw new ArgumentException($"Value of type {typeCode} is not supported.");
                        }

                        break;
                }

                // Null here comes from StringForKey when a string setting holds no string.
                if (value == null)
                    return defaultValue;

                // The unboxing cast works for both T and Nullable<T>, because value has the
                // underlying type.
                return (T)value;
            }
        }
        /// <summary>
        /// Accepts only a lambda whose body is a property access; () =&gt; Settings.Theme yields
        /// Theme. Only the bare name is kept, so same-named properties on different classes share
        /// one key.
        /// </summary>
        protected string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null)
            {
                throw new ArgumentNullException(nameof(propertyExpression));
            }

            MemberExpression body = propertyExpression.Body as MemberExpression;
            if (body == null)
            {
                throw new ArgumentException("Invalid argument", nameof(propertyExpression));
            }

            PropertyInfo property = body.Member as PropertyInfo;
            if (property == null)
            {
                throw new ArgumentException("Argument is not a property", nameof(propertyExpression));
            }

            return property.Name;
        }
        public void Save()
        {

        }

        public bool AddOrUpdateValue<T>(Expression<Func<T>> key, object value)
        {
            // The key and storage type are resolved exactly as in GetValueOrDefault, so reads and
            // writes of one setting agree.
            var propertyName = GetPropertyName(key);

            var tType = typeof(T);
            if (tType.IsGenericType && tType.GetGenericTypeDefinition() == typeof(Nullable<>))
                tType = Nullable.GetUnderlyingType(tType);

            var typeCode = Type.GetTypeCode(tType);

            return AddOrUpdateValue(propertyName, value, typeCode);

        }

        private bool AddOrUpdateValue(string key, object value, TypeCode typeCode)
        {
            lock (locker)
            {
                var userDefaults = NSUserDefaults.StandardUserDefaults;
                switch (typeCode)
                {
                    case TypeCode.Decimal:
                        // Decimal and Int64 are written as invariant strings to match the
                        // Convert-based reads.
                        userDefaults.SetString(Convert.ToString(value, CultureInfo.InvariantCulture), key);
                        break;
                    case TypeCode.Boolean:
                        userDefaults.SetBool(Convert.ToBoolean(value), key);
                        break;

                    case TypeCode.Int64:
                        userDefaults.SetString(Convert.ToString(value, CultureInfo.InvariantCulture), key);
                        break;
                    case TypeCode.Double:
                        userDefaults.SetDouble(Convert.ToDouble(value, CultureInfo.InvariantCulture), key);
                        break;

                    case TypeCode.String:
                        userDefaults.SetString(Convert.ToString(value), key);
                        break;

                    case TypeCode.Int32:
                        userDefaults.SetInt(Convert.ToInt32(value, CultureInfo.InvariantCulture), key);
                        break;

                    case TypeCode.Single:
                        userDefaults.SetFloat(Convert.ToSingle(value, CultureInfo.InvariantCulture), key);
                        break;

                    case TypeCode.DateTime:
                        // Goes through ConvertToString so the value round-trips with
                        // ConvertToDateTime.
                        userDefaults.SetString(ConvertToString((DateTime)value), key);
                        break;

                    default:
                        if (value is Guid)
                        {
                            if (value == null)
                            {
                                value = Guid.Empty;
                            }
                            // The Guid's default ToString form is stored, which Guid.TryParse
                            // reads back.
                            userDefaults.SetString(value.ToString(), key);
                        }
                        else
                        {
                            throw new ArgumentException($"Value of type {typeCode} is not supported.");
                        }
                        break;
                }

                try
                {
                    // A failed flush is only logged to the console, and the method still reports
                    // success.
                    userDefaults.Synchronize();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Unable to save: " + key + " Message: " + ex.Message);
                }
            }
            // Always returns true; unsupported types throw instead of returning false.
            return true;
        }

        public void SetValue(string key, string value)
        {
        }

        #endregion

        public Task SaveFileAsync<T>(T t, string filename) where T : class
        {
            throw new NotSupportedException();
        }
    }
}
