// Stand-in for Microsoft.Maui.Essentials' MediaPicker (Microsoft.Maui.Media), desktop only:
// desktop .NET has no camera capture, so a capture yields no photo (null), as when the user cancels.
using Microsoft.Maui.Storage;

namespace Microsoft.Maui.Media;

public interface IMediaPicker
{
    Task<FileResult> CapturePhotoAsync();
}

public static class MediaPicker
{
    public static IMediaPicker Default { get; } = new DesktopMediaPicker();

    private sealed class DesktopMediaPicker : IMediaPicker
    {
        public Task<FileResult> CapturePhotoAsync() => Task.FromResult<FileResult>(null);
    }
}
