/*
 * Talks to the Google Drive v2 REST API through the Get, Post, Put, Send and Delete helpers, and
 * returns the parsed JSON replies as JsonElement values. Lookups build a q= search string from
 * escaped values. Slash-separated folder paths are walked one segment at a time from the root, and
 * each segment's id becomes the parent for the next lookup. Uploads first look the file up by
 * name: if it exists, its content is replaced; if not, it is created and a second request sets its
 * title and parent. Downloads read the file's metadata to get a download URL, then stream the
 * content into local storage while reporting progress.
 */
using System.Net.Http.Headers;
using System.Text.Json;
using Core.Services.Cloud;
using System.Text;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using Microsoft.Extensions.Logging;
using TeacherStudio.Core.Services;
using System.Runtime.Versioning;

namespace DrateTo.CrossPlatform.Services
{
    public class GoogleDriveServicev2 : GoogleCloudServicev2, IGoogleDriveService
    {
        #region Constants
        /// <summary>
        /// File ids are appended straight onto GoogleDriveUri and GoogleUploadUri, so those two
        /// mapped endpoints must keep their trailing slash.
        /// </summary>
        static readonly string GoogleDriveAboutUri = ServiceEndpoints.Map("https://www.googleapis.com/drive/v2/about/");
        static readonly string GoogleDriveUri = ServiceEndpoints.Map("https://www.googleapis.com/drive/v2/files/");
        static readonly string GoogleUploadUri = ServiceEndpoints.Map("https://www.googleapis.com/upload/drive/v2/files/");
        #endregion Constants

        #region Fields
        readonly IStorageService _storageService;
        readonly IWebAuthenticationService _webAuthenticationService;
        readonly IPlatformService _platformService;
        #endregion Fields

        #region Constructors
        public GoogleDriveServicev2(IStorageService storageService,
            IWebAuthenticationService webAuthenticationService,
            IPlatformService platformService, ILogger<CloudService> logger) : base (webAuthenticationService, platformService, logger)
        {
            _storageService = storageService;
            _webAuthenticationService = webAuthenticationService;
            _platformService = platformService;
        }
        #endregion Constructors

        #region Properties
        public IStorageService StorageService => _storageService;
        /// <summary>
        /// "root" is the Drive alias for the top-level folder; CreateFolder compares against this
        /// exact string to decide whether to send a Parents list.
        /// </summary>
        public string DefaultParentFolder => "root";
        #endregion Properties

        #region Methods
        /// <summary>
        /// These names match the fields requested in the queries below (modifiedDate, title,
        /// fileSize), which Drive v2 uses in place of the v3 names.
        /// </summary>
        protected override string GetModifiedDateTimePropertyName()
        {
            return "modifiedDate";
        }

        protected override string GetNamePropertyName()
        {
            return "title";
        }

        protected override string GetSizePropertyName()
        {
            return "fileSize";
        }

        /// <summary>
        /// Backslashes are doubled first and apostrophes then get a backslash, so a quote inside a
        /// value cannot end the quoted query term; the result is then percent-encoded for the URL.
        /// For example, a'b becomes a\'b and then a%5C%27b. Null or empty input is returned
        /// unchanged.
        /// </summary>
        private static string EscapeQueryValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            return Uri.EscapeDataString(value.Replace("\\", "\\\\").Replace("'", "\\'"));
        }

        /// <summary>
        /// Lists non-trashed folders, optionally filtered by exact title and by parent id. An empty
        /// name matches every title, and an empty parent drops the parent filter, so the search
        /// then covers all folders.
        /// </summary>
        private async Task<List<JsonElement>> GetFolders(string name, string parentFolder = "root")
        {
            var uri = GoogleDriveUri;
            uri += "?q=trashed=false";
            if (!string.IsNullOrEmpty(name))
            {
                uri += "+and+title='" + EscapeQueryValue(name) + "'";
            }
            uri += "+and+mimeType='application/vnd.google-apps.folder'";
            // The query is limited to the given parent folder, where "root" means the top level.
            if (!string.IsNullOrEmpty(parentFolder))
            {
                uri += "+and+'" + EscapeQueryValue(parentFolder) + "'+in+parents";
            }

            // No nextPageToken is requested here, so only the first page of matches is read.
            uri += "&fields=items(id,title,modifiedDate,fileSize)";
            var response = await Get(uri);
            response.EnsureSuccessStatusCode();
            var json = await response.Content.ReadAsStringAsync();
            var jsonElement = JsonDocument.Parse(json).RootElement;
            var folders = new List<JsonElement>();
            var items = jsonElement.GetProperty("items").EnumerateArray().ToList();
            if (items != null)
            {
                foreach (var item in items)
                {
                    folders.Add(item);
                }
            }
            return folders;
        }

        /// <summary>
        /// Collects every non-trashed item under the parent by following nextPageToken until it is
        /// missing or empty, then hands the whole list to ToSortedCloudFiles along with the
        /// extension and prefix. The search itself filters on neither of them.
        /// </summary>
        public override async Task<List<CloudFile>> GetFiles(string parentFolder, string fileExtension, string filePrefix = "")
        {
            var uri = GoogleDriveUri;
            uri += "?q=trashed=false";
            if (!string.IsNullOrEmpty(parentFolder))
            {
                uri += "+and+'" + EscapeQueryValue(parentFolder) + "'+in+parents";
            }

            uri += "&fields=nextPageToken,items(id,title,modifiedDate,fileSize)";
            var files = new List<JsonElement>();
            string? pageToken = null;
            do
            {
                // The first request uses the bare query; each later request adds the token from
                // the previous reply, percent-encoded because tokens can contain URL-reserved
                // characters.
                var response = await Get(pageToken == null ? uri : uri + "&pageToken=" + Uri.EscapeDataString(pageToken));

                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                var jsonElement = JsonDocument.Parse(json).RootElement;

                var items = jsonElement.GetProperty("items").EnumerateArray().ToList();
                if (items != null)
                {
                    foreach (var item in items)
                    {
                        files.Add(item);
                    }
                }
                // A missing nextPageToken sets the token to null, which ends the do-while after
                // the current page.
                pageToken = jsonElement.TryGetProperty("nextPageToken", out var next) ? next.GetString() : null;
            } while (!string.IsNullOrEmpty(pageToken));
            return ToSortedCloudFiles(files, fileExtension, filePrefix);
        }

        /// <summary>
        /// Returns the first non-trashed item with exactly this title in the folder, or null.
        /// Unlike the other lookups, a failing HTTP status gives null here instead of throwing.
        /// </summary>
        public async Task<JsonElement?> GetFileByName(string name, string parentFolder)
        {

            var uri = GoogleDriveUri;
            uri += "?q=trashed=false";
            uri += "+and+title='" + EscapeQueryValue(name) + "'";
            if (!string.IsNullOrEmpty(parentFolder))
            {
                uri += "+and+'" + EscapeQueryValue(parentFolder) + "'+in+parents";
            }

            uri += "&fields=items(id,title,modifiedDate,fileSize)";
            var response = await Get(uri);

            if (response.IsSuccessStatusCode)
            {
                var json = await response.Content.ReadAsStringAsync();
                var jsonElement = JsonDocument.Parse(json).RootElement;
                if (jsonElement.TryGetProperty("items", out var items) && items.ValueKind == JsonValueKind.Array)
                {
                    // FirstOrDefault on an empty array yields a default JsonElement whose
                    // ValueKind is Undefined, so that check is what separates "no match" from a
                    // real item.
                    var item = items.EnumerateArray().FirstOrDefault();

                    if (item.ValueKind != JsonValueKind.Undefined)
                    {
                        return item;
                    }

                }
            }
            return null;
        }

        /// <summary>
        /// Fetches full metadata for one id; a failing status throws.
        /// </summary>
        public async Task<JsonElement> GetFileById(string id)
        {
            var uri = GoogleDriveUri + id;
            var response = await Get(uri);

            response.EnsureSuccessStatusCode();
            var json = await response.Content.ReadAsStringAsync();
            var jsonElement = JsonDocument.Parse(json).RootElement;

            return jsonElement;
        }

        /// <summary>
        /// A path such as "A/B" is resolved by finding A under root and then B under A's id. Empty
        /// segments are dropped, so "/A//B/" behaves the same. A path of only slashes leaves no
        /// segments, and the result is null.
        /// </summary>
        public async Task<JsonElement?> GetFolder(string name)
        {
            if (name.Contains("/"))
            {
                var folderTree = name.Split("/", StringSplitOptions.RemoveEmptyEntries);
                var tempId = DefaultParentFolder;
                JsonElement? folder = null;
                foreach (var folderName in folderTree)
                {
                    folder = await GetFolder(folderName, tempId);
                    if (folder == null)
                    {
                        return null;
                    }
                    // The matched folder's id becomes the parent for the next segment, so each
                    // lookup is scoped to the folder found just before it.
                    tempId = folder.Value.GetProperty("id").GetString();
                }
                return folder;
            }
            return await GetFolder(name, DefaultParentFolder);
        }

        public async Task<JsonElement?> GetFolder(string name, string parentFolder)
        {
            var folders = await GetFolders(name, parentFolder);
            return folders.Count > 0 ? folders[0] : null;
        }

        /// <summary>
        /// Works like the path walk in GetFolder, but creates each missing segment along the way.
        /// Existing folders are reused, so calling it again with the same path creates nothing new.
        /// </summary>
        public async Task<JsonElement?> CreateFolder(string name)
        {
            if (name.Contains("/"))
            {
                var folderTree = name.Split("/", StringSplitOptions.RemoveEmptyEntries);
                var tempId = DefaultParentFolder;
                JsonElement? folder = null;
                foreach (var folderName in folderTree)
                {
                    folder = await CreateFolder(folderName, tempId);
                    if (folder == null)
                    {
                        return null;
                    }
                    tempId = folder.Value.GetProperty("id").GetString();
                }
                return folder;
            }
            return await CreateFolder(name, DefaultParentFolder);
        }

        /// <summary>
        /// Returns the existing folder if a lookup finds one; otherwise it POSTs folder metadata.
        /// When the parent is "root", Parents is left null and Drive places the folder at the top
        /// level.
        /// </summary>
        public async Task<JsonElement?> CreateFolder(string name, string parentFolder)
        {
            var folder = await GetFolder(name, parentFolder);
            if (folder == null)
            {

                var googleDriveFolderMetadata = new GoogleDriveFolderMetadata
                {
                    Title = name,
                    MimeType = "application/vnd.google-apps.folder",
                    Parents = parentFolder == "root" ? null : new List<GoogleDriveParent> { new GoogleDriveParent { Id = parentFolder } }
                };

                var content = new StringContent(JsonSerializer.Serialize(googleDriveFolderMetadata, GoogleDriveApiJsonSerializerContext.Default.GoogleDriveFolderMetadata), Encoding.UTF8, "application/json");
                var post = await Post(GoogleDriveUri, content);
                post.EnsureSuccessStatusCode();
                var postJson = await post.Content.ReadAsStringAsync();
                var postJsonDocument = JsonDocument.Parse(postJson);
                return postJsonDocument.RootElement;
            }
            return folder;
        }

        /// <summary>
        /// The local file is created, replacing any file with the same name, before either request
        /// is made. The first GET reads the metadata's downloadUrl, and the second GET fetches the
        /// content from that URL.
        /// </summary>
        public virtual async Task<IStorageFileWrapper> DownloadFile(StorageFolderType folderType, string id, string name, string folder, CancellationTokenSource cancellationTokenSource)
        {
            var folderObj = await _storageService.GetFolder(folderType);
            var storageFile = await folderObj.CreateFileAsync(name, CreationCollisionOption.ReplaceExisting);
            var uri = GoogleDriveUri + id;
            var response = await Get(uri);
            response.EnsureSuccessStatusCode();
            var json = await response.Content.ReadAsStringAsync();
            var jsonElement = JsonDocument.Parse(json).RootElement;
            var downloadUrl = jsonElement.GetProperty("downloadUrl").GetString();

            var responseDownload = await Get(downloadUrl);
            responseDownload.EnsureSuccessStatusCode();

            using (Stream inputStream = await responseDownload.Content.ReadAsStreamAsync())
            using (Stream outputStream = await storageFile.OpenStreamForWriteAsync())
            {
                // The callback receives the running byte count and forwards it as download
                // progress. The file wrapper is returned only after the copy has finished.
                await _storageService.CopyStream(inputStream, outputStream, totalBytesRead =>
                {
                    CallDownloadProgressChanged(totalBytesRead, 0, 0, TransferStage.ReceivingContent);

                });
                return storageFile;
            }
        }

        public virtual async Task<IStorageFileWrapper> DownloadFile(StorageFolderType folderType, string id, string name, CancellationTokenSource? cancellationTokenSource = null)
        {
            return await DownloadFile(folderType, id, name, DefaultParentFolder, cancellationTokenSource);
        }

        /// <summary>
        /// Posts the current access token as a form field to the revoke endpoint and reports
        /// success as a bool instead of throwing.
        /// </summary>
        public async Task<bool> PerformLogout()
        {
            var values = new Dictionary<string, string>
            {
                { "token", AccessToken }
            };
            var content = new FormUrlEncodedContent(values);
            var response = await Post(RevokeUri, content);
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// An existing file with this name in the folder decides the request. If there is one, its
        /// content is replaced with a PUT to upload/files/{id}. If not, a POST creates a new file
        /// carrying content only.
        /// </summary>
        public virtual async Task<string> UploadFile(string name, IStorageFileWrapper storageFile, string folder, CancellationTokenSource? cancellationTokenSource = null)
        {
            if (name.Contains("/"))
            {
                // The name is reduced with LastSeparatedPart before the lookup, so the folder
                // argument, not the name, decides where the file goes.
                name = name.LastSeparatedPart('/');
            }
            var file = await GetFileByName(name, folder);
            var fileExists = file != null;


            var query = GoogleUploadUri;
            if (fileExists == true)
            {
                var id = file.Value.GetProperty("id");
                var fileId = id.GetString();
                query += fileId;
            }

            query += "?uploadType=media";
            using var stream = await storageFile.OpenStreamForReadAsync();
            using var progressContent = _storageService.GetProgressStreamContent(stream, totalBytesRead =>
            {
                CallUploadProgressChanged(totalBytesRead, 0, 0, TransferStage.SendingContent);
            });
            var method = fileExists ? HttpMethod.Put : HttpMethod.Post;
            var response = await Send(method, query, progressContent);
            response.EnsureSuccessStatusCode();
            var responseJson = await response.Content.ReadAsStringAsync();
            var responseElement = JsonDocument.Parse(responseJson).RootElement;
            // A media-only upload carries no title or parent, so a new file gets them from a
            // second PUT of metadata to files/{id}. In that case the metadata reply, not the
            // upload reply, is returned.
            if (fileExists == false)
            {
                var googleDriveFileMetadata = new GoogleDriveFileMetadata { Title = name, Parents = new List<GoogleDriveParent> { new GoogleDriveParent { Id = folder } } };
                query = GoogleDriveUri;
                var id = responseElement.GetProperty("id");
                query += id.GetString();
                var content = new StringContent(JsonSerializer.Serialize(googleDriveFileMetadata, GoogleDriveApiJsonSerializerContext.Default.GoogleDriveFileMetadata), Encoding.UTF8, "application/json");
                var metadataResponse = await Put(query, content);
                metadataResponse.EnsureSuccessStatusCode();
                return await metadataResponse.Content.ReadAsStringAsync();
            }
            return responseJson;
        }

        public virtual async Task<string> UploadFile(string name, IStorageFileWrapper storageFile, CancellationTokenSource? cancellationTokenSource = null)
        {
            return await UploadFile(name, storageFile, DefaultParentFolder, cancellationTokenSource);
        }

        public WebAuthenticationResponse ContinueLogin(Uri uri, string state, string codeVerifier)
        {
            return _webAuthenticationService.ParseResponse(uri, state, codeVerifier);
        }


        /// <summary>
        /// Drive v2 returns the quota values as strings, which are parsed to ulong; a null value
        /// counts as 0.
        /// </summary>
        public async Task<ulong> GetQuotaBytesLeft()
        {
            var uri = GoogleDriveAboutUri;
            var response = await Get(uri);

            response.EnsureSuccessStatusCode();
            var json = await response.Content.ReadAsStringAsync();
            var jsonElement = JsonDocument.Parse(json).RootElement;
            var quotaBytesTotal = ulong.Parse(jsonElement.GetProperty("quotaBytesTotal").GetString() ?? "0");
            var quotaBytesUsed = ulong.Parse(jsonElement.GetProperty("quotaBytesUsed").GetString() ?? "0");
            // The comparison keeps the unsigned subtraction from wrapping. For example, a total of
            // 100 with 30 used gives 70, and a total of 100 with 120 used gives 0.
            return quotaBytesTotal > quotaBytesUsed ? quotaBytesTotal - quotaBytesUsed : 0;
        }

        public Task<string> GetUserName()
        {
            return Task.FromResult(string.Empty);
        }

        #endregion Methods

        #region Not Supported
        public Task<List<JsonElement>> GetFolders(string parentFolder)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Deletes by id with an HTTP DELETE on files/{id}; a failing status throws.
        /// </summary>
        public async Task DeleteFile(string fileId)
        {
            var response = await Delete(GoogleDriveUri + fileId);
            response.EnsureSuccessStatusCode();
        }

        public Task<Tuple<bool, JsonElement>> GetNewestEventFile(string parentFolder, string fileExtension)
        {
            throw new NotSupportedException();
        }

        public Task<(int, List<string>)> LoadEventFiles(string parentFolder, string fileExtension, int beginningWithEventIndex)
        {
            throw new NotSupportedException();
        }

        public Task RenameFile(string id, string name)
        {
            throw new NotSupportedException();
        }
        #endregion Not Supported

    }
}
