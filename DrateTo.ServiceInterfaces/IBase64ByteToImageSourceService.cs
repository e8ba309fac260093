using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Turns a base64 encoded picture into an image source for the views.
    /// </summary>
    public interface IBase64ByteToImageSourceService
    {
        Task<object> ConvertAsync(string base64, int? decodePixelWidth, int? decodePixelHeight);
    }
}
