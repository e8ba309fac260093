using System;
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Opens links, files and folders with the program the system has for them.
    /// </summary>
    public interface ILauncherService
    {
        Task LaunchUriAsync(Uri uri);
        Task LaunchFileAsync(IStorageFileWrapper file);
        Task LaunchFolderAsync(IStorageFolderWrapper folder);
    }
}
