using System.Collections.Generic;
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// A picker for the file to save to; it gives null when the user cancels.
    /// </summary>
    public interface IFileSavePicker
    {
        /// <summary>
        /// Display name of a file type mapped to its extensions.
        /// </summary>
        IDictionary<string, IList<string>> FileTypeChoices { get; set; }
        string DefaultFileExtension { get; set; }
        string SuggestedFileName { get; set; }
        string SettingsIdentifier { get; set; }
        Task<IStorageFileWrapper> PickSaveFileAsync();
    }
}
