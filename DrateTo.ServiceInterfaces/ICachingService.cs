using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Text cached under a key. GetText gives null for a key that holds nothing.
    /// </summary>
    public interface ICachingService
    {
        Task<string> GetText(string key);
        Task InsertText(string key, string text);
        Task InsertObject(string key, string serializedValue);
        Task Invalidate(string key);
        Task InvalidateAllStartingWith(string key);
        Task Clear();
    }
}
