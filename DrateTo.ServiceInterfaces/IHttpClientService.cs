/*
 * Downloads a url to a named file in a folder of the given type, optionally with an access token.
 */
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface IHttpClientService
    {
        Task<IStorageFileWrapper> DownloadFile(string url, StorageFolderType folderType, string name);
        Task<IStorageFileWrapper> DownloadFile(string url, StorageFolderType folderType, string name, string accessToken);
    }
}
