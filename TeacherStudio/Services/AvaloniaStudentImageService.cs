using System;
using System.IO;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace TeacherStudio.Services;

/// <summary>
/// Student photos on the desktop: taken with the camera service, chosen with the picture picker
/// (with tryCrop, cut to a centred square). A photo is handed back as the Base64 text of a JPEG
/// whose shorter side is at most 140 pixels, the form OptimizePictures stores, which the callers
/// save with ChangeStudentPicture. A cancelled picker or a missing camera gives (false, null).
/// </summary>
public class AvaloniaStudentImageService : IStudentImageService
{
    private const int PictureSide = 140;

    private readonly IPicturePickerService _picturePickerService;
    private readonly ICameraCaptureService _cameraCaptureService;
    private readonly IBase64ByteToImageSourceService _base64ByteToImageSourceService;

    public AvaloniaStudentImageService(IPicturePickerService picturePickerService, ICameraCaptureService cameraCaptureService,
        IBase64ByteToImageSourceService base64ByteToImageSourceService)
    {
        _picturePickerService = picturePickerService;
        _cameraCaptureService = cameraCaptureService;
        _base64ByteToImageSourceService = base64ByteToImageSourceService;
    }

    public async Task<object> GetImageSource(Student student)
    {
        return await _base64ByteToImageSourceService.ConvertAsync(student?.picture, null, PictureSide);
    }

    public async Task<(bool CanChangeImage, string filename)> CapturePhoto()
    {
        var captured = await _cameraCaptureService.CaptureFileAsync();
        if (!captured.IsSuccessful || captured.Stream == null)
            return (false, null);

        using var stream = captured.Stream;
        return (true, await ToPicture(stream));
    }

    /// <summary>
    /// A picked file the decoder can't read gives (false, null), as a cancelled picker does.
    /// </summary>
    public async Task<(bool CanChangeImage, string filename)> ChoosePhoto(bool tryCrop)
    {
        try
        {
            var file = tryCrop
                ? await _picturePickerService.ChooseAndCropPicture(PictureSide, PictureSide)
                : await _picturePickerService.ChoosePicture();
            if (file == null)
                return (false, null);

            using var stream = new MemoryStream(await _picturePickerService.GetBytes(file));
            return (true, await ToPicture(stream));
        }
        catch (InvalidDataException)
        {
            return (false, null);
        }
    }

    private async Task<string> ToPicture(Stream stream)
    {
        using var thumbnail = await _picturePickerService.CreateThumbnaiImage(stream, PictureSide);
        return Convert.ToBase64String(thumbnail.ToArray());
    }
}
