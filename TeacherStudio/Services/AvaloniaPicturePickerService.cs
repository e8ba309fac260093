using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Media.Imaging;
using Avalonia.Platform.Storage;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Services;
using SkiaSharp;

namespace TeacherStudio.Services;

/// <summary>
/// Picks pictures with the window's storage provider and scales, crops and re-encodes them with
/// Skia (the engine under Avalonia's Bitmap). Scaled or cropped pictures are written as JPEG.
/// A cancelled picker gives null (or an unsuccessful ImageCapturedEventArgs).
/// </summary>
public class AvaloniaPicturePickerService : IPicturePickerService
{
    private const int JpegQuality = 85;

    private readonly IAvaloniaTopLevelService _avaloniaTopLevelService;
    private readonly IStorageService _storageService;

    public AvaloniaPicturePickerService(IAvaloniaTopLevelService avaloniaTopLevelService, IStorageService storageService)
    {
        _avaloniaTopLevelService = avaloniaTopLevelService;
        _storageService = storageService;
    }

    #region Picking

    /// <summary>
    /// With saveToTemp the picked picture is copied into the temporary folder and the copy is
    /// returned.
    /// </summary>
    public async Task<IStorageFileWrapper> PickImageAsync(bool saveToTemp = false)
    {
        var files = await _avaloniaTopLevelService.TopLevel.StorageProvider.OpenFilePickerAsync(new FilePickerOpenOptions
        {
            AllowMultiple = false,
            FileTypeFilter = new List<FilePickerFileType> { FilePickerFileTypes.ImageAll }
        });

        var file = files?.FirstOrDefault();
        if (file == null)
            return null!;

        IStorageFileWrapper picked = new AvaloniaStorageFileWrapper(file);

        if (saveToTemp)
        {
            var tempFolder = await _storageService.GetTemporaryFolder();
            picked = await picked.CopyAsync(tempFolder, picked.Name, true);
        }

        return picked;
    }

    /// <summary>
    /// The picked picture shrunk so that its longer side is at most scaledHeightOrWidth, as a JPEG
    /// stream.
    /// </summary>
    public async Task<ImageCapturedEventArgs> PickImageAsync(uint scaledHeightOrWidth)
    {
        var file = await PickImageAsync();
        if (file == null)
            return new ImageCapturedEventArgs(this);

        var bytes = await ResizeImage(file, scaledHeightOrWidth, PictureScaleStrategy.Shrink);
        return new ImageCapturedEventArgs(this, true, new MemoryStream(bytes));
    }

    public async Task<IStorageFileWrapper> ChoosePicture()
    {
        return await PickImageAsync();
    }

    /// <summary>
    /// Cuts the largest centred part with the aspect of cropWidth x cropHeight out of the picked
    /// picture, scales it to that size and returns it as a JPEG file in the temporary folder.
    /// </summary>
    public async Task<IStorageFileWrapper> ChooseAndCropPicture(int cropWidth, int cropHeight)
    {
        var file = await PickImageAsync();
        if (file == null)
            return null!;

        using var source = await DecodeAsync(file);
        double aspect = (double)cropWidth / cropHeight;
        int w = source.Width, h = source.Height;
        if ((double)w / h > aspect)
            w = (int)Math.Round(h * aspect);
        else
            h = (int)Math.Round(w / aspect);

        var rect = SKRectI.Create((source.Width - w) / 2, (source.Height - h) / 2, w, h);
        using var cropped = Crop(source, rect);
        using var scaled = Scale(cropped, cropWidth, cropHeight);

        var tempFolder = await _storageService.GetTemporaryFolder();
        var output = await tempFolder.CreateFileAsync(Path.GetFileNameWithoutExtension(file.Name) + ".jpg", CreationCollisionOption.GenerateUniqueName);
        await output.WriteTextAsync(EncodeJpeg(scaled, JpegQuality));
        return output;
    }

    #endregion

    #region Converting

    public async Task<byte[]> GetBytes(IStorageFileWrapper storageFile)
    {
        return await storageFile.ReadAllBytesAsync();
    }

    /// <summary>
    /// Returns an Avalonia Bitmap of the picture.
    /// </summary>
    public async Task<object> LoadImage(IStorageFileWrapper storageFile)
    {
        using var stream = new MemoryStream(await storageFile.ReadAllBytesAsync());
        return new Bitmap(stream);
    }

    /// <summary>
    /// Cuts the rectangle (in picture pixels) out of the picture and scales the part by scale.
    /// </summary>
    public async Task<byte[]> CropImage(IStorageFileWrapper storageFile, uint x, uint y, uint w, uint h, double scale)
    {
        using var source = await DecodeAsync(storageFile);
        using var cropped = Crop(source, SKRectI.Create((int)x, (int)y, (int)w, (int)h));
        using var scaled = Scale(cropped, Math.Max(1, (int)Math.Round(cropped.Width * scale)), Math.Max(1, (int)Math.Round(cropped.Height * scale)));
        return EncodeJpeg(scaled, JpegQuality);
    }

    /// <summary>
    /// Shrink fits the picture into a square of scaledHeightOrWidth (the longer side gets that
    /// length), Zoom gives the shorter side that length. Pictures are never enlarged.
    /// </summary>
    public async Task<byte[]> ResizeImage(IStorageFileWrapper storageFile, uint scaledHeightOrWidth, PictureScaleStrategy strategy)
    {
        using var source = await DecodeAsync(storageFile);
        int side = strategy == PictureScaleStrategy.Shrink ? Math.Max(source.Width, source.Height) : Math.Min(source.Width, source.Height);
        using var scaled = ScaleDown(source, (double)scaledHeightOrWidth / side);
        return EncodeJpeg(scaled, JpegQuality);
    }

    /// <summary>
    /// Shrinks the picture so its shorter side is requestedMinSide (smaller pictures keep their
    /// size) and re-encodes it as JPEG.
    /// </summary>
    public Task<MemoryStream> CreateThumbnaiImage(Stream sourceStream, int requestedMinSide)
    {
        using var source = Decode(sourceStream);
        using var scaled = ScaleDown(source, (double)requestedMinSide / Math.Min(source.Width, source.Height));
        return Task.FromResult(new MemoryStream(EncodeJpeg(scaled, JpegQuality)));
    }

    public async Task<IStorageFileWrapper> ConvertImageToJpegAsync(IStorageFileWrapper sourceFile, IStorageFileWrapper outputFile, double jpegImageQuality = 0.85)
    {
        using var source = await DecodeAsync(sourceFile);
        await outputFile.WriteTextAsync(EncodeJpeg(source, (int)Math.Round(jpegImageQuality * 100)));
        return outputFile;
    }

    #endregion

    #region Skia helpers

    private static async Task<SKBitmap> DecodeAsync(IStorageFileWrapper storageFile)
    {
        using var stream = new MemoryStream(await storageFile.ReadAllBytesAsync());
        return Decode(stream);
    }

    private static SKBitmap Decode(Stream stream)
    {
        return SKBitmap.Decode(stream) ?? throw new InvalidDataException("The picture could not be decoded.");
    }

    private static SKBitmap Crop(SKBitmap source, SKRectI rect)
    {
        rect.Intersect(SKRectI.Create(0, 0, source.Width, source.Height));
        using var subset = new SKBitmap();
        source.ExtractSubset(subset, rect);
        return subset.Copy();
    }

    private static SKBitmap ScaleDown(SKBitmap source, double factor)
    {
        if (factor >= 1)
            return source.Copy();

        return Scale(source, Math.Max(1, (int)Math.Round(source.Width * factor)), Math.Max(1, (int)Math.Round(source.Height * factor)));
    }

    private static SKBitmap Scale(SKBitmap source, int width, int height)
    {
        return source.Resize(new SKImageInfo(width, height), SKFilterQuality.High);
    }

    private static byte[] EncodeJpeg(SKBitmap bitmap, int quality)
    {
        using var image = SKImage.FromBitmap(bitmap);
        using var data = image.Encode(SKEncodedImageFormat.Jpeg, quality);
        return data.ToArray();
    }

    #endregion
}
