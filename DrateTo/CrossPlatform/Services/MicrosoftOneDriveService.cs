/*
 * Talks to the signed-in user's drive through Microsoft Graph. It looks up, creates and lists
 * folders, lists files, uploads, downloads, renames and deletes items, and reads the quota and the
 * user's display name. URLs are built either from the mapped base URI or by mapping full Graph
 * URLs through ServiceEndpoints.Map, and the base class sends the requests through its Get, Post,
 * Put, Patch and Delete helpers. Listing calls follow "@odata.nextLink" page by page. Large
 * uploads must first open an upload session and then send sequential byte ranges, where the input
 * stream's position is the only shared progress state.
 */
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using Microsoft.Extensions.Logging;
using ServiceInterfaces;
using ServiceInterfaces.Cloud;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace DrateTo.CrossPlatform.Services
{
    /// <summary>
    /// Adds the drive, login and provider interfaces on top of MicrosoftCloudService, which
    /// supplies the HTTP helpers, RevokeUri, progress events and the sorting of file lists used
    /// below.
    /// </summary>
    public class MicrosoftOneDriveService : MicrosoftCloudService, IMicrosoftLiveService, ICloudDriveService, ICloudProvider
    {
        /// <summary>
        /// Mapped once when the type is initialized. Paths are appended to it directly, so it ends
        /// with a slash, and GetUserName requests it on its own to read the user resource.
        /// </summary>
        private static readonly string _oneDriveUri = ServiceEndpoints.Map("https://graph.microsoft.com/v1.0/me/");
        /// <summary>
        /// Serves as both the byte count of each upload-session chunk and the buffer size in
        /// CopyStream.
        /// </summary>
        private const int largeFileChunkSize = 4096000; // 4 MB

        private readonly IStorageService _storageService;
        private readonly IWebAuthenticationService _webAuthenticationService;

        /// <summary>
        /// The same authentication service goes to the base and is also kept here so ContinueLogin
        /// can parse redirect responses.
        /// </summary>
        public MicrosoftOneDriveService(IStorageService storageService, IWebAuthenticationService webAuthenticationService, IPlatformService platformService, ILogger<CloudService> logger) : base(webAuthenticationService, platformService, logger)
        {
            _storageService = storageService;

            _webAuthenticationService = webAuthenticationService;
        }

        /// <summary>
        /// A path relative to _oneDriveUri, not an item id. Nested folder creation starts from it,
        /// and it is the default parent for CreateFolder.
        /// </summary>
        public string DefaultParentFolder => "drive/root";

        public async Task<JsonElement?> GetFolder(string name)
        {
            return await GetFolder(name, "drive/root");
        }
        /// <summary>
        /// Uses path addressing "parent:/name", so with "drive/root" and "A/B" the URL is
        /// ".../me/drive/root:/A/B?select=id". Any non-success status, including a missing item,
        /// yields null, which callers read as "not there".
        /// </summary>
        public async Task<JsonElement?> GetFolder(string name, string parentFolder = "drive/root")
        {
            var url = $"{_oneDriveUri}{parentFolder}:/{name}?select=id";


            HttpResponseMessage response = await Get(url);
            if (response.IsSuccessStatusCode)
            {
                var content = await response.Content.ReadAsStringAsync();
                return JsonDocument.Parse(content).RootElement;
            }
            else
                return null;
        }

        /// <summary>
        /// Takes the array under itemName and keeps only the elements that carry itemPropertyName.
        /// It returns null when itemName is absent and an empty list when nothing matches.
        /// GetArrayLength throws if the property is not an array.
        /// </summary>
        private List<JsonElement>? GetChildren(string content, string itemName, string itemPropertyName)
        {
            var root = JsonDocument.Parse(content).RootElement;

            // Überprüfen, ob die Eigenschaft "value" existiert
            if (root.TryGetProperty(itemName, out var itemElement))
            {
                List<JsonElement> children = new();
                // Über alle Elemente im "value"-Array iterieren
                for (var i = 0; i < itemElement.GetArrayLength(); i++)
                {
                    // Das einzelne JsonElement holen
                    var item = itemElement[i];

                    // Problematisches Feld prüfen (z. B. "folder" oder "file")
                    if (item.TryGetProperty(itemPropertyName, out _))
                    {
                        children.Add(item);
                    }
                }
                return children;
            }
            return null;
        }
        /// <summary>
        /// parentFolder is an item id here. Only a failed first request gives null; a failed later
        /// page throws through EnsureSuccessStatusCode.
        /// </summary>
        public async Task<List<JsonElement>?> GetFolders(string parentFolder)
        {
            var url = ServiceEndpoints.Map($"https://graph.microsoft.com/v1.0/me/drive/items/{parentFolder}/children");
            List<JsonElement> allFolders = new List<JsonElement>();

            HttpResponseMessage response = await Get(url);
            if (response.IsSuccessStatusCode)
            {
                var content = await response.Content.ReadAsStringAsync();
                // Parsed again here because the nextLink check needs the page root, while
                // GetChildren parses its own copy.
                var root = JsonDocument.Parse(content).RootElement;

                var items = GetChildren(content, "value", "folder");
                if (items != null)
                {
                    allFolders.AddRange(items);
                }

                // Keeps requesting the link each page returns until a page has none, appending
                // that page's folders in order.
                if (root.TryGetProperty("@odata.nextLink", out var nextLink))
                {
                    while (true)
                    {
                        response = await Get(nextLink.ToString());
                        response.EnsureSuccessStatusCode();

                        content = await response.Content.ReadAsStringAsync();
                        root = JsonDocument.Parse(content).RootElement;

                        items = GetChildren(content, "value", "folder");
                        if (items != null)
                        {
                            allFolders.AddRange(items);
                        }

                        if (root.TryGetProperty("@odata.nextLink", out var nextLink2))
                            nextLink = nextLink2;
                        else
                            break;
                    }
                }
                return allFolders;
            }
            else
                return null;
        }
        /// <summary>
        /// Creates or finds the folder under the drive root.
        /// </summary>
        public async Task<JsonElement?> CreateFolder(string name)
        {
            return await CreateFolder(name, DefaultParentFolder);
        }
        /// <summary>
        /// parentFolder is a path relative to _oneDriveUri, such as "drive/root" or
        /// "drive/items/{id}". It returns the parsed created item, or throws on a failed status.
        /// </summary>
        async Task<JsonElement?> CreatPartOfFolder(string name, string parentFolder)
        {
            CreateFolderRequest createFolder = new CreateFolderRequest();
            createFolder.name = name;
            // The folder member in the JSON body is what makes the new item a folder rather than a
            // file.
            createFolder.folder = new Folder();

            var url = _oneDriveUri + parentFolder + "/children";
            var content = new StringContent(JsonSerializer.Serialize(createFolder, MicrosoftOneDriveApiJsonSerializerContext.Default.CreateFolderRequest), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Post(url, content);
            response.EnsureSuccessStatusCode();
            var result = await response.Content.ReadAsStringAsync();
            return JsonDocument.Parse(result).RootElement;
        }
        /// <summary>
        /// Returns the existing item when GetFolder finds name under parentFolder. Otherwise a name
        /// with slashes is created segment by segment from DefaultParentFolder, not from
        /// parentFolder. For example, "a/b" creates "a" under drive/root, then "b" under
        /// drive/items/{id of a}, and returns the element for "b".
        /// </summary>
        public async Task<JsonElement?> CreateFolder(string name, string parentFolder)
        {
            var subFolder = await this.GetFolder(name, parentFolder);
            if (!subFolder.HasValue)
            {
                if (name.Contains("/"))
                {
                    // RemoveEmptyEntries drops leading, trailing and doubled slashes, so "/a//b/"
                    // becomes ["a", "b"].
                    List<string> folders = name.Split("/", StringSplitOptions.RemoveEmptyEntries).ToList();

                    var currentFolderId = DefaultParentFolder;
                    JsonElement? createdFolder = null;
                    while (folders.Count > 0)
                    {
                        var folderName = folders.First();
                        // Remove deletes the first equal entry, which is the one just read, so the
                        // list is consumed front to back even with repeated names like "x/x".
                        folders.Remove(folderName);

                        createdFolder = await CreatPartOfFolder(folderName, currentFolderId);

                        if (!createdFolder.HasValue)
                            return null;

                        // The next segment is addressed by the id of the folder just created.
                        currentFolderId = "drive/items/" + createdFolder.Value.GetProperty("id").ToString();
                    }
                    return createdFolder;
                }
                else
                {
                    return await CreatPartOfFolder(name, parentFolder);
                }
            }
            return subFolder;
        }

        /// <summary>
        /// Opens an upload session for folder:/name, then PUTs the file to the returned uploadUrl
        /// in sequential chunks, reporting progress after each one. It returns the body of the last
        /// chunk's response. Callers only reach this for files over 4000000 bytes, so the loop runs
        /// at least once and result is set.
        /// </summary>
        async Task<string> UploadLargeFile(string name, IStorageFileWrapper storageFile, string folder, CancellationTokenSource? cancellationTokenSource)
        {
            // folder is an item id that sits between drive/items/ and the item path.
            var createSessionUrl = $"{_oneDriveUri}drive/items/{folder}:/{name}:/createUploadSession";

            HttpResponseMessage response = await Post(createSessionUrl, new StringContent(string.Empty));
            response.EnsureSuccessStatusCode();

            var content = await response.Content.ReadAsStringAsync();
            var root = JsonDocument.Parse(content).RootElement;
            var uploadUrl = root.GetProperty("uploadUrl").ToString();

            using var inputStream = await storageFile.OpenStreamForReadAsync();
            HttpResponseMessage? result = null;
            // UploadChunk advances the stream by exactly the bytes it sends, so the loop ends once
            // the final range is out.
            while (inputStream.Position < inputStream.Length)
            {
                result = await UploadChunk(uploadUrl, inputStream);
                // The stream position equals the total bytes sent so far.
                this.CallUploadProgressChanged((ulong)inputStream.Position, 0, 0, TransferStage.SendingContent);
            }
            return await result!.Content.ReadAsStringAsync();
        }
        /// <summary>
        /// Copies up to bytes from input to output in buffer-sized reads, stopping early if input
        /// runs out. A new buffer of the full chunk size is allocated on every call.
        /// </summary>
        void CopyStream(Stream input, Stream output, int bytes)
        {
            byte[] buffer = new byte[largeFileChunkSize];
            int read;
            while (bytes > 0 && (read = input.Read(buffer, 0, Math.Min(buffer.Length, bytes))) > 0)
            {
                output.Write(buffer, 0, read);
                bytes -= read;
            }
        }
        /// <summary>
        /// Copies the next chunk into memory and PUTs it with a Content-Range header. For a
        /// 10,000,000-byte file the ranges are 0–4095999, 4096000–8191999 and 8192000–9999999, the
        /// last one being 1,808,000 bytes.
        /// </summary>
        private async Task<HttpResponseMessage> UploadChunk(string uploadUrl, Stream inputStream)
        {
            long chunkSize = Math.Min(inputStream.Length - inputStream.Position, largeFileChunkSize);
            // Captured before copying, because CopyStream moves the position past the chunk.
            var position = inputStream.Position;
            MemoryStream memoryStream = new MemoryStream();
            this.CopyStream(inputStream, memoryStream, (int)chunkSize);
            memoryStream.Position = 0;
            using var content = new StreamContent(memoryStream, (int)chunkSize);
            content.Headers.ContentLength = chunkSize;
            // The range end is inclusive, so it is start plus length minus one.
            content.Headers.ContentRange = new System.Net.Http.Headers.ContentRangeHeaderValue(position, position + chunkSize - 1, inputStream.Length);

            var response = await Put(uploadUrl, content, HttpCompletionOption.ResponseHeadersRead, false);

            response.EnsureSuccessStatusCode();

            return response;
        }
        /// <summary>
        /// Uploads under the last slash-separated part of name into the item folder. Files over
        /// 4000000 bytes go through an upload session; smaller ones are sent in one PUT whose
        /// stream content reports progress as it is read. It returns the response body.
        /// </summary>
        public virtual async Task<string> UploadFile(string name, IStorageFileWrapper storageFile, string folder = "drive", CancellationTokenSource cancellationTokenSource = null)
        {
            if (name.Contains('/'))
                name = name.LastSeparatedPart('/');

            if (await storageFile.GetSizeAsync() > 4000000)
                return await this.UploadLargeFile(name, storageFile, folder, cancellationTokenSource);

            string url = $"{_oneDriveUri}drive/items/{folder}:/{name}:/content";

            using var stream = await storageFile.OpenStreamForReadAsync();
            // The callback gets the running total of bytes read, which is passed on as upload
            // progress.
            using var streamContent = _storageService.GetProgressStreamContent(stream, (totalBytesRead) =>
            {
                this.CallUploadProgressChanged(totalBytesRead, 0, 0, TransferStage.SendingContent);
            });

            HttpResponseMessage response = await Put(url, streamContent, HttpCompletionOption.ResponseHeadersRead, true);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Uses "root" as the folder id, so the URL targets drive/items/root.
        /// </summary>
        public virtual async Task<string> UploadFile(string name, IStorageFileWrapper storageFile, CancellationTokenSource cancellationTokenSource = null)
        {
            return await this.UploadFile(name, storageFile, "root", cancellationTokenSource);
        }
        /// <summary>
        /// Sends a PATCH whose JSON body is {"name": name} to item id and throws on a failed
        /// status.
        /// </summary>
        public async Task RenameFile(string id, string name)
        {
            string apiUrl = ServiceEndpoints.Map($"https://graph.microsoft.com/v1.0/me/drive/items/{id}");
            var json = new Dictionary<string, object>
            {
                { "name", name }
            };

            var content = new StringContent(JsonSerializer.Serialize(json), Encoding.UTF8, "application/json");

            HttpResponseMessage response = await Patch(apiUrl, content, HttpCompletionOption.ResponseContentRead);
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// The local file is created, replacing any existing one, before the request. The response
        /// body is then streamed into it while reporting cumulative bytes as download progress, and
        /// the same file wrapper is returned.
        /// </summary>
        public async Task<IStorageFileWrapper> DownloadFile(StorageFolderType folderType, string id, string name, string folder = "drive", CancellationTokenSource cancellationTokenSource = null)
        {
            IStorageFolderWrapper folderWrapper = await _storageService.GetFolder(folderType);
            var outputFile = await folderWrapper.CreateFileAsync(name, CreationCollisionOption.ReplaceExisting);
            string url = ServiceEndpoints.Map($"https://graph.microsoft.com/v1.0/me/drive/items/{id}/content");

            
            HttpResponseMessage response = await Get(url);
            response.EnsureSuccessStatusCode();

            using (Stream inputStream = await response.Content.ReadAsStreamAsync())
            {
                using (Stream outputStream = await outputFile.OpenStreamForWriteAsync())
                {
                    await _storageService.CopyStream(inputStream, outputStream,
                        (totalBytesRead) =>
                        {
                            this.CallDownloadProgressChanged(totalBytesRead, 0, 0, TransferStage.ReceivingContent);
                        });
                }
            }


            return outputFile;
        }

        /// <summary>
        /// Deletes the item by id and throws unless the status indicates success.
        /// </summary>
        public async Task DeleteFile(string fileId)
        {
            string url = ServiceEndpoints.Map($"https://graph.microsoft.com/v1.0/me/drive/items/{fileId}");

            // Erstelle eine HTTP-DELETE-Anfrage
            var request = new HttpRequestMessage(HttpMethod.Delete, url);
            // Sende die Anfrage und überprüfe die Antwort
            HttpResponseMessage response = await Delete(url, HttpCompletionOption.ResponseHeadersRead);
            response.EnsureSuccessStatusCode();
            string content = await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Forwards with DefaultParentFolder as the folder argument.
        /// </summary>
        public async Task<IStorageFileWrapper> DownloadFile(StorageFolderType folderType, string id, string name, CancellationTokenSource cancellationTokenSource = null)
        {
            return await this.DownloadFile(folderType, id, name, DefaultParentFolder, cancellationTokenSource);
        }
        /// <summary>
        /// Reads quota.remaining from the drive resource. A missing property throws, and a negative
        /// or non-numeric value makes Convert.ToUInt64 throw.
        /// </summary>
        public async Task<ulong> GetQuotaBytesLeft()
        {
            var url = ServiceEndpoints.Map("https://graph.microsoft.com/v1.0/me/drive");

            HttpResponseMessage response = await Get(url);
            response.EnsureSuccessStatusCode();

            var content = await response.Content.ReadAsStringAsync();
            var root = JsonDocument.Parse(content).RootElement;

            var quota = root.GetProperty("quota");
            return Convert.ToUInt64(quota.GetProperty("remaining").ToString());
        }

        /// <summary>
        /// Collects every child that has a "file" property across all pages, then lets the base
        /// filter by extension and prefix and sort. Unlike GetFolders, a failed first request
        /// throws here, as does a page without "value".
        /// </summary>
        public override async Task<List<CloudFile>> GetFiles(string parentFolder, string fileExtension, string filePrefix = "")
        {
            var url = ServiceEndpoints.Map("https://graph.microsoft.com/v1.0/me/drive/items/" + parentFolder + "/children");
            HttpResponseMessage response = await Get(url);
            response.EnsureSuccessStatusCode();
            var content = await response.Content.ReadAsStringAsync();
            var root = JsonDocument.Parse(content).RootElement;

            var fittingFiles = root.GetProperty("value").EnumerateArray().Where(v => v.TryGetProperty("file", out var v2)).ToList();
            if (root.TryGetProperty("@odata.nextLink", out var nextLink))
            {
                while (true)
                {
                    response = await Get(nextLink.ToString());
                    response.EnsureSuccessStatusCode();

                    content = await response.Content.ReadAsStringAsync();
                    root = JsonDocument.Parse(content).RootElement;

                    var fittingFiles2 = root.GetProperty("value").EnumerateArray().Where(v => v.TryGetProperty("file", out var v2)).ToList();

                    fittingFiles.AddRange(fittingFiles2);

                    if (root.TryGetProperty("@odata.nextLink", out var nextLink2))
                        nextLink = nextLink2;
                    else
                        break;
                }
            }
            return this.ToSortedCloudFiles(fittingFiles, fileExtension, filePrefix);
        }

        /// <summary>
        /// These three names tell the base which JSON properties of a drive item hold the modified
        /// time, name and size when it builds CloudFile lists.
        /// </summary>
        protected override string GetModifiedDateTimePropertyName()
        {
            return "lastModifiedDateTime";
        }

        protected override string GetNamePropertyName()
        {
            return "name";
        }

        protected override string GetSizePropertyName()
        {
            return "size";
        }

        /// <summary>
        /// Posts an empty body to the base's RevokeUri and reports success as a bool instead of
        /// throwing.
        /// </summary>
        public async Task<bool> PerformLogout()
        {
            return (await Post(RevokeUri, new StringContent(string.Empty))).IsSuccessStatusCode;
        }

        /// <summary>
        /// Passes the redirect uri, state and codeVerifier unchanged to the authentication service
        /// for parsing.
        /// </summary>
        public WebAuthenticationResponse ContinueLogin(Uri uri, string state, string codeVerifier)
        {
            return _webAuthenticationService.ParseResponse(uri, state, codeVerifier);
        }

        /// <summary>
        /// Returns displayName, with " (userPrincipalName)" appended when that property exists, or
        /// an empty string when the status is not successful.
        /// </summary>
        public async Task<string> GetUserName()
        {
            try
            {
                var url = _oneDriveUri;

                HttpResponseMessage response = await Get(url);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    var root = JsonDocument.Parse(content).RootElement;

                    var name = root.GetProperty("displayName").ToString();
                    if (root.TryGetProperty("userPrincipalName", out var _))
                        name += $" ({root.GetProperty("userPrincipalName").ToString()})";
                    return name;
                }
                return String.Empty;
            }
            catch (Exception)//Das ist der Fall, wenn korrupte Refreshtokens gespeichert werden. Diese kommen dann auch hier an und werden abgelehnt.
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Explicit interface events that forward subscriptions to the base events, so handlers
        /// receive what CallDownloadProgressChanged and CallUploadProgressChanged raise.
        /// </summary>
        event EventHandler<TransferProgressChangedEventArgs>? ICloudDriveService.DownloadProgressChanged
        {
            add
            {
                base.DownloadProgressChanged += value;
            }
            remove
            {
                base.DownloadProgressChanged -= value;
            }
        }

        event EventHandler<TransferProgressChangedEventArgs>? ICloudDriveService.UploadProgressChanged
        {
            add
            {
                base.UploadProgressChanged += value;
            }
            remove
            {
                base.UploadProgressChanged -= value;
            }
        }

        /// <summary>
        /// Explicit interface members that delegate to the base class implementations, which use
        /// GetFiles and the property names above.
        /// </summary>
        Task<CloudFile> ICloudDriveService.CheckIfNewestFileIsOlderThan(string folder, string fileExtension, string filePrefix, DateTime dateTime)
        {
            return base.CheckIfNewestFileIsOlderThan(folder, fileExtension, filePrefix, dateTime);
        }

        Task<CloudFile> ICloudDriveService.GetNewestFile(string parentFolder, string fileExtension, string filePrefix)
        {
            return base.GetNewestFile(parentFolder, fileExtension, filePrefix);
        }
    }
}
