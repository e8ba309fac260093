using System.Collections.Generic;
using System.Threading.Tasks;
using Avalonia.Platform.Storage;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// A picker for one file to open; it gives null when the user cancels.
    /// </summary>
    public interface IFileOpenPicker
    {
        List<FilePickerFileType> FileTypeFilters { get; set; }
        string SettingsIdentifier { get; set; }
        Task<IStorageFileWrapper> PickSingleFileAsync(IDictionary<string, object> continuationData = null);
    }
}
