/*
 * Holds one id string, matching a JSON object's id property.
 */
using System.Text.Json;

namespace DrateTo.CrossPlatform.Services
{
    public class JsonElementId
    {
        public string id { get; set; } = null!;
    }
}
