/*
 * Works with Drive v3 REST endpoints to list, look up, download, upload and delete files in the
 * hidden appDataFolder space. It also reads the storage quota and revokes the token, all through
 * the inherited Get, Post, Patch, Send and Delete helpers. Folder lookup and folder creation make
 * no request: both return a fixed JSON element whose id is appDataFolder, so callers treat that
 * space as their folder. The listing methods build a query string, follow nextPageToken until it
 * is empty and collect the JSON elements. An upload first looks up the name with GetFileByName,
 * then either PATCHes the existing file or creates a new one with a multipart POST.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Core.Services.Cloud;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using Microsoft.Extensions.Logging;
using ServiceInterfaces.Cloud;
using System.Buffers;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using System.Text.Json;
using TeacherStudio.Core.Services;

namespace DrateTo.CrossPlatform.Services;

public class GoogleDriveServicev3 : GoogleCloudServicev3, IGoogleDriveServicev3
{
    /// <summary>
    /// Drive's application data space. The convenience overloads use it as their folder, and every
    /// newly created upload gets it as its single parent.
    /// </summary>
    public string DefaultParentFolder => "appDataFolder";
    public override string DisplayName => Resources.NewGoogleAccount;
    public override CloudProvider CloudProvider => CloudProvider.GoogleDrive;
    private static readonly string _googleDriveAboutUri = ServiceEndpoints.Map(@"https://www.googleapis.com/drive/v3/about/");
    /// <summary>
    /// Ends with a slash, so a file id can be appended directly, as DownloadFile and DeleteFile do.
    /// </summary>
    private static readonly string _googleDriveUri = ServiceEndpoints.Map(@"https://www.googleapis.com/drive/v3/files/");
    /// <summary>
    /// A file id is appended to update an existing file, or ?uploadType=multipart to create a new
    /// one.
    /// </summary>
    private static readonly string _googleUploadUri = ServiceEndpoints.Map(@"https://www.googleapis.com/upload/drive/v3/files/");
    private readonly IStorageService _storageService;
    private readonly IWebAuthenticationService _webAuthenticationService;
    private readonly IPlatformService _platformService;

    /// <summary>
    /// Metadata part of a multipart create. The lowercase property names serialize as the Drive
    /// JSON field names name and parents.
    /// </summary>
    public class FileMetadata
    {
        public string name { get; set; }
        public string[] parents { get; set; }
    }

    public GoogleDriveServicev3(IStorageService storageService, IWebAuthenticationService webAuthenticationService, IPlatformService platformService, ILogger<CloudService> logger) : base(webAuthenticationService, platformService, logger)
    {
        _storageService = storageService;
        _webAuthenticationService = webAuthenticationService;
        _platformService = platformService;
    }

    /// <summary>
    /// Completes a login by passing the redirect URI, and the state and code verifier kept from the
    /// start of the flow, to the authentication service, which parses them into a response.
    /// </summary>
    public WebAuthenticationResponse ContinueLogin(Uri uri, string state, string codeVerifier)
    {
        return _webAuthenticationService.ParseResponse(uri, state, codeVerifier);
    }

    /// <summary>
    /// Builds a JSON object whose id is appDataFolder, the same element GetFolder returns, so a
    /// caller that creates a folder and then uses its id targets the app data space.
    /// </summary>
    public Task<JsonElement?> CreateFolder(string name)
    {
        return Task.FromResult<JsonElement?>(JsonSerializer.SerializeToDocument(new JsonElementId { id = "appDataFolder" }, GoogleDriveApiJsonSerializerContext.Default.JsonElementId).RootElement);
    }

    public async Task<JsonElement?> CreateFolder(string name, string parentFolder)
    {
        return await CreateFolder(name);
    }

    /// <summary>
    /// Creates or replaces the local file first, then downloads the content with alt=media and
    /// streams it into that file. A non-success status on either request throws
    /// HttpRequestException.
    /// </summary>
    public virtual async Task<IStorageFileWrapper?> DownloadFile(StorageFolderType folderType, string id, string name, string folder, CancellationTokenSource cancellationTokenSource)
    {
        var folderWrapper = await _storageService.GetFolder(folderType);
        var storageFile = await folderWrapper.CreateFileAsync(name, CreationCollisionOption.ReplaceExisting);
        string uri = $@"{_googleDriveUri}{id}?alt=media";

        var googleResponseResult = await Get(uri);
        googleResponseResult.EnsureSuccessStatusCode();
        // The second request goes to the URI recorded on the first response's request message.
        var awsResponseUri = googleResponseResult.RequestMessage!.RequestUri!.ToString();
        var awsResponseResult = await Get(awsResponseUri);
        awsResponseResult.EnsureSuccessStatusCode();
        using (var inputStream = await awsResponseResult.Content.ReadAsStreamAsync())
        using (var outputStream = await storageFile.OpenStreamForWriteAsync())
        {
            // The callback receives the running count of bytes copied; the other two numeric
            // arguments are always passed as 0.
            await _storageService.CopyStream(inputStream, outputStream, (totalBytesRead) =>
                    {
                        CallDownloadProgressChanged(totalBytesRead, 0, 0, TransferStage.ReceivingContent);
                    });
        }
        return storageFile;
    }

    /// <summary>
    /// Convenience overload that passes DefaultParentFolder as the folder.
    /// </summary>
    public virtual async Task<IStorageFileWrapper?> DownloadFile(StorageFolderType folderType, string id, string name, CancellationTokenSource? cancellationTokenSource = null)
    {
        return await DownloadFile(folderType, id, name, DefaultParentFolder, cancellationTokenSource);
    }

    /// <summary>
    /// Returns the first non-trashed file in the app data space with exactly this name. It returns
    /// null when the request fails or nothing matches; with several matches, the one Drive lists
    /// first wins.
    /// </summary>
    public async Task<JsonElement?> GetFileByName(string name, string parentFolder)
    {
        string requestUri = _googleDriveUri;
        requestUri += "?q=trashed=false";
        // Backslashes and single quotes are escaped for the quoted query literal before URL
        // encoding, so it's.txt becomes it\'s.txt and then it%5C%27s.txt; a null name searches for
        // an empty name.
        var escapedName = Uri.EscapeDataString((name ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'"));
        requestUri += $"+and+name='{escapedName}'";

        // The root alias adds no parent clause, so only a real folder id narrows the search.
        if (parentFolder != "root")
        {
            requestUri += $"+and+'{parentFolder}'+in+parents";
        }

        // Only the application data space is searched, so files elsewhere in the user's Drive are
        // never matched.
        requestUri += $"&spaces=appDataFolder";

        requestUri += $"&fields=files(id,name,modifiedTime,size)";

        var response = await Get(requestUri);
        if (response.IsSuccessStatusCode)
        {
            var json = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
            if (json.TryGetProperty("files", out var filesElement) && filesElement.ValueKind == JsonValueKind.Array)
            {
                // FirstOrDefault on an empty array yields a default JsonElement with ValueKind
                // Undefined, which is how "no match" is detected.
                var file = filesElement.EnumerateArray().FirstOrDefault();
                if (file.ValueKind != JsonValueKind.Undefined)
                    return file;
            }
        }
        return null;
    }

    /// <summary>
    /// Collects every non-trashed file in the app data space, page by page, and then hands the list
    /// to ToSortedCloudFiles with the extension and prefix. Unlike GetFolders, a failed page throws
    /// instead of returning null.
    /// </summary>
    public override async Task<List<CloudFile>> GetFiles(
    string parentFolder, string fileExtension, string filePrefix = "")
    {
        string?   nextPageToken = null;
        string     query         = _googleDriveUri;
        query += "?q=trashed=false";
        query += $"&spaces=appDataFolder";
        query += "&fields=nextPageToken,files(id,name,modifiedTime,size)";

        var allFiles = new List<JsonElement>();
        do
        {
            var pagedQuery = query;
            if (!string.IsNullOrEmpty(nextPageToken))
                pagedQuery += $"&pageToken={nextPageToken}";

            var resp = await Get(pagedQuery);
            resp.EnsureSuccessStatusCode();

            var doc  = JsonDocument.Parse(await resp.Content.ReadAsStringAsync()).RootElement;
            // GetProperty throws KeyNotFoundException if a page has no files property.
            var list = doc.GetProperty("files").EnumerateArray().ToList();

            foreach (var f in list)
                allFiles.Add(f);

            // A missing or empty nextPageToken ends the loop after this page.
            nextPageToken = doc.TryGetProperty("nextPageToken", out var t)
                            ? t.GetString()
                            : null;
        }
        while (!string.IsNullOrEmpty(nextPageToken));

        return ToSortedCloudFiles(allFiles, fileExtension, filePrefix);
    }

    public async Task<JsonElement?> GetFolder(string name, string parentFolder)
    {
        return await GetFolder(name);
    }

    /// <summary>
    /// Like CreateFolder, answers without a request, returning the fixed element whose id is
    /// appDataFolder.
    /// </summary>
    public Task<JsonElement?> GetFolder(string name)
    {
        return Task.FromResult<JsonElement?>(JsonSerializer.SerializeToDocument(new JsonElementId { id = "appDataFolder" }, GoogleDriveApiJsonSerializerContext.Default.JsonElementId).RootElement);
    }

    /// <summary>
    /// Lists folder-type items in the app data space across all pages. It returns null as soon as
    /// any page fails, discarding the pages already read.
    /// </summary>
    public async Task<List<JsonElement>?> GetFolders(string parentFolder)
    {
        string requestUri = _googleDriveUri;
        // Exclude trashed files
        requestUri += $"?q=trashed=false";

        requestUri += $"+and+mimeType='application/vnd.google-apps.folder'";

        // Both root and appDataFolder mean the top of the space, so neither adds a parent clause.
        if (parentFolder != "root" && parentFolder != "appDataFolder")
        {
            requestUri += $"+and+'{parentFolder}'+in+parents";
        }

        requestUri += $"&spaces=appDataFolder";

        // nextPageToken must be requested in fields, or the loop below would stop after the first
        // page.
        requestUri += $"&fields=nextPageToken,files(id,name,mimeType,modifiedTime,size)";

        string? nextPageToken = null;
        var allFolders = new List<JsonElement>();

        do
        {
            string pagedRequestUri = requestUri;
            if (!string.IsNullOrEmpty(nextPageToken))
            {
                pagedRequestUri += $"&pageToken={nextPageToken}";
            }

            var response = await Get(pagedRequestUri);
            if (response.IsSuccessStatusCode)
            {
                JsonElement json = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;

                if (json.TryGetProperty("files", out var filesElement) && filesElement.ValueKind == JsonValueKind.Array)
                {
                    foreach (var item in filesElement.EnumerateArray())
                    {
                        allFolders.Add(item);
                    }
                }
                nextPageToken = json.TryGetProperty("nextPageToken", out var tokenElement) ? tokenElement.GetString() : null;
            }
            else
            {
                return null;
            }
        } while (!string.IsNullOrEmpty(nextPageToken));

        return allFolders;
    }

    /// <summary>
    /// These overrides give the base class the Drive v3 JSON field names; they match the fields
    /// requested in the list queries.
    /// </summary>
    protected override string GetModifiedDateTimePropertyName()
    {
        return "modifiedTime";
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
    /// Returns limit minus usage from the about endpoint, where Drive sends both as strings.
    /// ulong.MaxValue stands for no limit. Example: a limit of 15000000000 and usage of 4000000000
    /// give 11000000000.
    /// </summary>
    public async Task<ulong> GetQuotaBytesLeft()
    {
        var storageRequestUri = ServiceEndpoints.Map("https://www.googleapis.com/drive/v3/about/?fields=storageQuota");

        // Perform the request for storage quota information
        var storageResponse = await Get(storageRequestUri);
        storageResponse.EnsureSuccessStatusCode();

        // Parse the JSON response for the storage quota information
        var json = JsonDocument.Parse(await storageResponse.Content.ReadAsStringAsync()).RootElement;

        if (json.TryGetProperty("storageQuota", out var storageQuotaElement))
        {
            // Extract 'limit' and 'usage'
            string? limitString = storageQuotaElement.TryGetProperty("limit", out var limit) ? limit.GetString() : null;
            string usageString = storageQuotaElement.TryGetProperty("usage", out var usage) ? usage.GetString() : "0";

            // A missing, empty or unparsable limit is treated as unlimited.
            if (string.IsNullOrEmpty(limitString) || !ulong.TryParse(limitString, out ulong quotaLimit))
            {
                return ulong.MaxValue; // No limit assigned, return max value
            }

            if (!ulong.TryParse(usageString, out ulong currentUsage))
            {
                currentUsage = 0; // Default to 0 if usage is not set
            }

            // The comparison comes before the subtraction, so an account over its quota yields 0
            // instead of wrapping around to a huge ulong.
            ulong quotaLeft = quotaLimit > currentUsage ? (quotaLimit - currentUsage) : 0;

            return quotaLeft;
        }
        else
        {
            return ulong.MaxValue; // No storage quota available, return max value
        }
    }

    /// <summary>
    /// Posts the current access token, form-encoded, to RevokeUri. It reports a non-success status
    /// as false instead of throwing.
    /// </summary>
    public async Task<bool> PerformLogout()
    {
        var content = new FormUrlEncodedContent(new Dictionary<string, string>() { { "token", AccessToken } });
        var revokeResponse = await Post(RevokeUri, content);
        return revokeResponse.IsSuccessStatusCode;
    }

    /// <summary>
    /// Copies the stream from its current position to the end into a new byte array; disposing
    /// input is left to the caller.
    /// </summary>
    public static byte[] ReadFully(Stream input)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            input.CopyTo(ms);
            return ms.ToArray();
        }
    }

    /// <summary>
    /// Looks the name up in folder. If it exists, the content is replaced by a PATCH to the upload
    /// URI plus its id; otherwise a multipart POST creates it with DefaultParentFolder as parent.
    /// Returns the response body, and throws on a non-success status.
    /// </summary>
    public virtual async Task<string> UploadFile(string name, IStorageFileWrapper storageFile, string folder, CancellationTokenSource? cancellationTokenSource = null)
    {
        // Only the part after the last slash is kept, so the lookup and the upload use the same
        // bare name.
        if (name.Contains("/"))
            name = name.LastSeparatedPart('/');

        var fileExistsResponse = await GetFileByName(name, folder);
        bool fileExists = fileExistsResponse != null;

        string requestUri = _googleUploadUri;

        if (fileExists)
        {
            requestUri += fileExistsResponse!.Value.GetProperty("id").ToString();
        }
        else
        {
            requestUri += "?uploadType=multipart";
        }

        using var inputStreamSource = await storageFile.OpenStreamForReadAsync();
        using var content = await _storageService.GetProgressStreamContent(inputStreamSource, (totalBytesRead) =>
        {
            CallUploadProgressChanged(totalBytesRead, 0, 0, TransferStage.SendingContent);
        }).ReadAsStreamAsync();

        string mimeType = "application/octet-stream";


        // The whole file is read into memory as one byte array before either request is built.
        var fileBytes = ReadFully(content);
        ByteArrayContent fileContent = new(fileBytes);

        fileContent.Headers.ContentType = new MediaTypeHeaderValue(mimeType);

        HttpResponseMessage response = null!;
        if (fileExists)
        {
            response = await Patch(requestUri, fileContent);
        }
        else
        {
            var metadata = new FileMetadata
            {
                name = name,
                parents = [DefaultParentFolder]
            };

            var metadataJson = JsonSerializer.SerializeToElement(metadata, GoogleDriveApiJsonSerializerContext.Default.FileMetadata);
            var jsonData = new StringContent(metadataJson.ToString());
            jsonData.Headers.ContentType = new MediaTypeHeaderValue("application/json");
            // The JSON metadata part is added before the file bytes.
            var multipartContent = new MultipartFormDataContent
            {
                { jsonData, "metadata" },
                { fileContent, "file" },
            };

            response = await Send(HttpMethod.Post, requestUri, multipartContent);
        }
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadAsStringAsync();
    }

    /// <summary>
    /// Convenience overload that passes DefaultParentFolder as the folder.
    /// </summary>
    public virtual async Task<string> UploadFile(string name, IStorageFileWrapper storageFile, CancellationTokenSource? cancellationTokenSource = null)
    {
        return await UploadFile(name, storageFile, DefaultParentFolder, cancellationTokenSource);
    }

    public Task<string> GetUserName()
    {
        // Like v2: Drive does not give a user name here, so it is always empty.
        return Task.FromResult(string.Empty);
    }

    #region Not Supported
    /// <summary>
    /// Sends an HTTP DELETE for the id; a non-success status throws.
    /// </summary>
    public async Task DeleteFile(string fileId)
    {
        var response = await Delete(_googleDriveUri + fileId);
        response.EnsureSuccessStatusCode();
    }

    /// <summary>
    /// Always throws NotSupportedException.
    /// </summary>
    public Task RenameFile(string id, string name)
    {
        throw new NotSupportedException();
    }
    #endregion Not Supported

    #region ICloudDriveService
    /// <summary>
    /// Explicit interface events forward subscriptions to the base-class events, so handlers added
    /// through ICloudDriveService receive the same notifications as handlers added on the class.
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
    /// Exposes the base-class implementation under the interface.
    /// </summary>
    Task<CloudFile?> ICloudDriveService.CheckIfNewestFileIsOlderThan(string folder, string fileExtension, string filePrefix, DateTime dateTime)
        => base.CheckIfNewestFileIsOlderThan(folder, fileExtension, filePrefix, dateTime);

    Task<CloudFile?> ICloudDriveService.GetNewestFile(string parentFolder, string fileExtension, string filePrefix)
        => base.GetNewestFile(parentFolder, fileExtension, filePrefix);
    #endregion
}
