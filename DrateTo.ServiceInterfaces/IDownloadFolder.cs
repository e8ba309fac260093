using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Storage that can reach the user's downloads folder.
    /// </summary>
    public interface IDownloadFolder
    {
        Task<IStorageFolderWrapper?> GetDownloadsFolder(string subFolder);
        Task<IStorageFileWrapper?> CreateFileInDownloads(string subFolder, string desiredName, CreationCollisionOption creationCollisionOption = CreationCollisionOption.GenerateUniqueName);
    }
}
