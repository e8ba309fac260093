using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface IFolderPickerService
    {
        /// <summary>
        /// Gives null when the user cancels.
        /// </summary>
        Task<IStorageFolderWrapper> OpenFolder();
    }
}
