/*
 * Captures one photo from the device camera and returns it as a readable stream inside
 * ImageCapturedEventArgs. CaptureFileAsync first checks camera permission and asks for it if
 * needed. On iOS it shows a message box when the request is refused. On iOS and Android the
 * captured media becomes a storage file through the media file converter. On other platforms it is
 * looked up by its full path through the storage service. Either way a read stream is then opened
 * on that file.
 */
using System.IO;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Services;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Media;

namespace DrateTo.TeacherStudio.XamarinForms.Services;

public class CameraCaptureService : ICameraCaptureService
{
    private readonly IStorageService _storageService;
    private readonly IPlatformService _platformService;
    private readonly IMessageBoxService _messageBoxService;
    private readonly AvaloniaMediaFileConverter _mediaFileConverter;

    public CameraCaptureService(IStorageService storageService, IPlatformService platformService, IMessageBoxService messageBoxService, AvaloniaMediaFileConverter mediaFileConverter)
    {
        _storageService = storageService;
        _platformService = platformService;
        _messageBoxService = messageBoxService;
        _mediaFileConverter = mediaFileConverter;
    }

    /// <summary>
    /// Completes at once with true, so IsAvailable always lets the capture path go on.
    /// </summary>
    private Task<bool> Init()
    {
        return Task.FromResult(true);
    }

    private async Task<bool> IsAvailable()
    {
        return await Init();
    }

    public async Task<ImageCapturedEventArgs> CaptureFileAsync()
    {
        if (await IsAvailable())
        {
            var status = await Permissions.CheckStatusAsync<Permissions.Camera>();
            if (status != PermissionStatus.Granted)
            {
                status = await Permissions.RequestAsync<Permissions.Camera>();
                // The explanatory message box appears only on iOS; on other platforms a refusal
                // falls through to the failure result without any message.
                if (status != PermissionStatus.Granted && _platformService.IsiOs)
                {
                    await _messageBoxService.ShowAsync(Resources.PermissionsInsufficientMessage, Resources.PermissionsInsufficientTitle);
                }
            }

            if (status != PermissionStatus.Granted)
            {
                // A refused permission gives a result flagged false with no stream; a cancelled
                // capture instead reaches the default result at the end of the method.
                return new ImageCapturedEventArgs(this, false, null);
            }

            var photo = await MediaPicker.Default.CapturePhotoAsync();
            if (photo != null)
            {
                IStorageFileWrapper file;
                if (_platformService.IsiOs || _platformService.IsAndroid)
                {
                    file = await _mediaFileConverter.GetFileFromMediaFile(photo);
                }
                else
                {
                    file = await _storageService.GetFileFromPathAsync(photo.FullPath);
                }

                // The open stream is handed to the caller inside the result, and nothing in this
                // method disposes it.
                Stream stream = await file.OpenStreamForReadAsync();
                return new ImageCapturedEventArgs(this, true, stream);
            }
        }

        return new ImageCapturedEventArgs(this);
    }

    public async Task<ImageCapturedEventArgs> CaptureFileAsync(uint scaledWidthOrHeight)
    {
        return await CaptureFileAsync();
    }
}
