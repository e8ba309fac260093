/*
 * Keeps single settings as key and value pairs, and whole objects in named files. Keys are passed
 * as lambda expressions rather than strings. Load and Save work on the whole settings set at once.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface ISettingsService
    {
        void Load();
        void Save();

        Task SaveFileAsync<T>(T t, string filename) where T : class;
        Task<T> RestoreFileAsync<T>(string filename)
            where T : class;

        T GetValueOrDefault<T>(Expression<Func<T>> key, T defaultValue);
        bool AddOrUpdateValue<T>(Expression<Func<T>> key, object value);
    }
}
