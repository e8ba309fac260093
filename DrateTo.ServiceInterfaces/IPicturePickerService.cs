/*
 * Picks, crops, resizes, thumbnails and re-encodes images. Files are passed as IStorageFileWrapper
 * and results come back as byte arrays, streams or wrappers.
 */
using System.IO;
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface IPicturePickerService
    {
        Task<IStorageFileWrapper> PickImageAsync(bool saveToTemp = false);
        Task<ImageCapturedEventArgs> PickImageAsync(uint scaledHeightOrWidth);
        Task<byte[]> CropImage(IStorageFileWrapper storageFile, uint x, uint y, uint w, uint h, double scale);
        Task<object> LoadImage(IStorageFileWrapper storageFile);
        Task<byte[]> ResizeImage(IStorageFileWrapper storageFile, uint scaledHeightOrWidth, PictureScaleStrategy strategy);
        /// <summary>
        /// requestedMinSide is an int, unlike the uint sizes used elsewhere. The result is a
        /// MemoryStream that the caller disposes.
        /// </summary>
        Task<MemoryStream> CreateThumbnaiImage(Stream sourceStream, int requestedMinSide);
        /// <summary>
        /// jpegImageQuality is 0.85 unless the caller passes another value; the converted file
        /// comes back as a wrapper.
        /// </summary>
        Task<IStorageFileWrapper> ConvertImageToJpegAsync(IStorageFileWrapper sourceFile, IStorageFileWrapper outputFile, double jpegImageQuality = 0.85);
        Task<byte[]> GetBytes(IStorageFileWrapper storageFile);

        Task<IStorageFileWrapper> ChoosePicture();
        Task<IStorageFileWrapper> ChooseAndCropPicture(int cropWidth, int cropHeight);
    }
}
