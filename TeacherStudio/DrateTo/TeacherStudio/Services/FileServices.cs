/*
 * Provides the Avalonia-side file pickers and converters the app uses to obtain files and images.
 * The picker services hand their TopLevel to each picker they create. Each picker then calls that
 * TopLevel's StorageProvider, wraps the chosen file in an AvaloniaStorageFileWrapper, and returns
 * null when nothing is picked. The base64 converter turns encoded image bytes into Avalonia
 * bitmaps, and the media converter copies a MAUI FileResult into a fresh temporary file.
 */
using Avalonia;
using Avalonia.Media.Imaging;
using Avalonia.Platform.Storage;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.Services
{
    public class AvaloniaBase64ByteToImageSourceService : IBase64ByteToImageSourceService
    {
        /// <summary>
        /// Decodes synchronously, so invalid base64 or undecodable image data throws, unlike in
        /// ConvertAsync. A null input gives a null result.
        /// </summary>
        public Task<object> Convert(string base64)
        {
            if (null != base64)
            {
                var image = new Avalonia.Media.Imaging.Bitmap(new MemoryStream(System.Convert.FromBase64String(base64)));
                return Task.FromResult((object)image);
            }

            return Task.FromResult((object)null);
        }

        /// <summary>
        /// Decodes the bitmap on a thread-pool thread. A null input, empty data and any exception
        /// during decoding all yield null.
        /// </summary>
        public async Task<object> ConvertAsync(string base64, int? decodePixelWidth, int? decodePixelHeight)
        {
            if (null != base64)
            {
                try
                {
                    byte[] imgBytes = System.Convert.FromBase64String(base64);
                    if(imgBytes.Length == 0)
                        return null;

                    return await Task.Run(() => new Avalonia.Media.Imaging.Bitmap(new MemoryStream(imgBytes)));
                }
                catch (System.Exception)
                {
                    return null;
                }
			}
			return null;
        }
    }

    public class AvaloniaFileOpenPicker : IFileOpenPicker
    {
        public Avalonia.Controls.TopLevel TopLevel { get; set; }

        public async Task<IStorageFileWrapper> PickSingleFileAsync(IDictionary<string, object> continuationData = null)
        {
            var options = new FilePickerOpenOptions
            {
                AllowMultiple = false,
                FileTypeFilter = FileTypeFilters
            };

            // TopLevel must already be set, as AvaloniaFileOpenPickerService does when it creates
            // the picker. A null or empty result leads to returning null.
            var result = await TopLevel.StorageProvider.OpenFilePickerAsync(options);

            if (result != null && result.Count > 0)
            {
                // AllowMultiple is false, so at most one file comes back here.
                var pickedFile = result.Single();
                return new AvaloniaStorageFileWrapper(pickedFile);
            }

            return null;
        }

        public List<FilePickerFileType> FileTypeFilters { get; set; } = new List<FilePickerFileType>();
        public string SettingsIdentifier { get; set; }
    }

    public class AvaloniaFileOpenPickerService : IFileOpenPickerService
    {
        public Avalonia.Controls.TopLevel TopLevel { get; set; }

        public IFileOpenPicker CreateFileOpenPicker()
        {
            // The picker receives the service's current TopLevel at creation, so a later change to
            // the service's TopLevel does not reach pickers created earlier.
            return new AvaloniaFileOpenPicker() { TopLevel = TopLevel };
        }
    }

    public class AvaloniaFileSavePicker : IFileSavePicker
    {
        public Avalonia.Controls.TopLevel TopLevel { get; set; }
        public string DefaultFileExtension { get; set; }
        public string SuggestedFileName { get; set; }
        public string SettingsIdentifier { get; set; }

        public async Task<IStorageFileWrapper> PickSaveFileAsync()
        {
            List<FilePickerFileType> pickerTypes = new List<FilePickerFileType>();
            foreach (var choice in FileTypeChoices)
            {
                // Each entry maps a display name to its patterns, e.g. "Excel" to "*.xlsx", and
                // becomes one FilePickerFileType.
                pickerTypes.Add(new FilePickerFileType(choice.Key) { Patterns = choice.Value.ToList() });
            }

            var pickedFile = await TopLevel.StorageProvider.SaveFilePickerAsync(
                new FilePickerSaveOptions() 
                { 
                    DefaultExtension = DefaultFileExtension,
                    SuggestedFileName = SuggestedFileName,
                    FileTypeChoices= pickerTypes
                });

            // A cancelled dialog gives null, which is passed through.
            if (pickedFile != null)
            {
                return new AvaloniaStorageFileWrapper(pickedFile);
            }

            return null;
        }

        public IDictionary<string, IList<string>> FileTypeChoices { get; set; } = new Dictionary<string, IList<string>>();
    }

    public class AvaloniaFileSavePickerService : IFileSavePickerService
    {
        public Avalonia.Controls.TopLevel TopLevel { get; set; }

        public IFileSavePicker CreateFileSavePicker()
        {
            return new AvaloniaFileSavePicker() { TopLevel = TopLevel };
        }
    }

    public class AvaloniaMediaFileConverter
    {
        private readonly IStorageService _storageService;

        public AvaloniaMediaFileConverter(IStorageService storageService)
        {
            _storageService = storageService;
        }

        /// <summary>
        /// Copies the media file's content into a randomly named file in the temporary folder and
        /// returns that file. A null input gives null.
        /// </summary>
        public async Task<IStorageFileWrapper> GetFileFromMediaFile(Microsoft.Maui.Storage.FileResult mediaFile)
        {
            if (mediaFile != null)
            {
                IStorageFileWrapper tmpFile = await (await _storageService.GetTemporaryFolder()).CreateFileAsync(Path.GetRandomFileName(), CreationCollisionOption.ReplaceExisting);
                using (Stream srcStream = await mediaFile.OpenReadAsync())
                using (Stream dstStream = await tmpFile.OpenStreamForWriteAsync())
                {
                    await srcStream.CopyToAsync(dstStream);
                    // Flushes the destination before the streams are disposed, so the copied bytes
                    // are written out to the temporary file.
                    await dstStream.FlushAsync();
                    await srcStream.FlushAsync();

                    return tmpFile;
                }
            }
            return null;
        }
    }
}
