/*
 * Captures a camera picture; one overload takes a scaled width or height.
 */
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface ICameraCaptureService
    {
        Task<ImageCapturedEventArgs> CaptureFileAsync();
        Task<ImageCapturedEventArgs> CaptureFileAsync(uint scaledWidthOrHeight);
    }
}
