/*
 * Downloads a URL into a new file in one of the storage service's folders, optionally sending a
 * Bearer token, and returns that file. The file is created first with GenerateUniqueName, so an
 * existing file with the same name is kept and the returned file may carry a different name.
 */
using DrateTo.ServiceInterfaces;
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace DrateTo.CrossPlatform.Services
{
    public class HttpClientService : IHttpClientService
    {
        private IStorageService _storageService;

        public HttpClientService(IStorageService storageService)
        {
            _storageService = storageService;
        }

        public async Task<IStorageFileWrapper> DownloadFile(string url, StorageFolderType folderType, string name)
        {
            return await DownloadFile(url, folderType, name, string.Empty);
        }
        public async Task<IStorageFileWrapper> DownloadFile(string url, StorageFolderType folderType, string name, string accessToken)
        {
            var folder = await _storageService.GetFolder(folderType);
            var storageFile = await folder.CreateFileAsync(name, CreationCollisionOption.GenerateUniqueName);

            var httpClient = new HttpClient();
            // The overload without a token passes an empty string, which skips this header.
            if (!String.IsNullOrEmpty(accessToken))
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(
                    "Bearer", accessToken);
            }
            
                var httpResponseMessage = await httpClient.GetAsync(new Uri(url, UriKind.Absolute));

                // A non-success status throws here, after the target file has already been
                // created, so that empty file stays in the folder.
                httpResponseMessage.EnsureSuccessStatusCode();
                using (Stream inputStream = await httpResponseMessage.Content.ReadAsStreamAsync())
                using (Stream outputStream = await storageFile.OpenStreamForWriteAsync())
                {
                    await _storageService.CopyStream(inputStream, outputStream, delegate (ulong totalBytesRead)
                    {

                    });

                   
                }
                

                return storageFile;
            
        }
    }
}
