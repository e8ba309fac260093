using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;

namespace TeacherStudio.Services;

/// <summary>
/// The desktop program has no camera capture: every capture ends unsuccessful, without a stream.
/// </summary>
public class AvaloniaCameraCaptureService : ICameraCaptureService
{
    public Task<ImageCapturedEventArgs> CaptureFileAsync()
    {
        return Task.FromResult(new ImageCapturedEventArgs(this));
    }

    public Task<ImageCapturedEventArgs> CaptureFileAsync(uint scaledWidthOrHeight)
    {
        return CaptureFileAsync();
    }
}
