/*
 * Provides the WebDAV form of the cloud drive service on top of the WebDav client library.
 * PerformWebDavLogin builds the HttpClient and WebDavClient and probes access, and the other
 * working members depend on that client and on _baseUrl, so login must run first. Folder listings
 * go through ListResources, which turns a failed PROPFIND into an exception whose message starts
 * with the status code; ExistsAsync, FolderExists and HasNewerFile search that text for "404" to
 * tell a missing path from other errors. Resources are matched by their last URI segment through
 * Name. Interface members that WebDAV does not serve throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;
using DrateTo.Common;
using DrateTo.TeacherStudio.Localization;
using global::ServiceInterfaces.Cloud;
using WebDav;


namespace DrateTo.CrossPlatform.Services;
public static class WebDavResourceExtensions
{
    /// <summary>
    /// The trailing '/' is trimmed first, so a collection URI ending in '/' is named by its last
    /// real segment.
    /// </summary>
    public static string Name(this WebDavResource resource)
    {
        return resource.Uri.TrimEnd('/').LastSeparatedPart(new[] { '/' }).ToString();
    }
}

public class WebDavService : IWebDavService
{
    public const string LinkerTipText = @"
Make sure you you've added the following types to your linker.xml:
<linker>
    <assembly fullname=""System.Net.Http"">
        <type fullname=""System.Net.Http.HttpClientHandler*"" />
        <type fullname=""System.Net.Http.MonoWebRequestHandler*"" />
    </assembly>
</linker>";
    
    private readonly IStorageService _storageService;
    private readonly IPlatformService _platformService;

    private WebDavClient _webDavClient;

    private string
        _baseUrl; //This is the part of the url that doesn't change

    /// <summary>
    /// PerformWebDavLogin creates this together with _webDavClient, which wraps it; both stay unset
    /// until a login gets past client construction.
    /// </summary>
    private HttpClient? _httpClient;

    public WebDavService(IStorageService storageService, IPlatformService platformService)
    {
        this._storageService = storageService;
        _platformService = platformService;
    }

    public CloudProvider CloudProvider => CloudProvider.WebDav;
    /// <summary>
    /// IsOAuth is false for this provider, and reading TokenUri or AccessToken throws instead of
    /// returning a value.
    /// </summary>
    public string TokenUri => throw new NotSupportedException("WebDAV does not support tokens");
    public bool IsOAuth => false;
    public string DisplayName => Resources.WebDavAccount;
    public string AccountDisplayName => string.Empty;

    public string AccessToken
    {
        get => throw new NotSupportedException("No AccessToken in WebDAV");
        set => throw new NotSupportedException("No AccessToken in WebDAV");
    }

    public string DefaultParentFolder => throw new NotImplementedException();

    public event EventHandler<TransferProgressChangedEventArgs> DownloadProgressChanged;

    private void CallDownloadProgressChanged(ulong bytesReceived, ulong totalBytesToReceive, int progress,
        TransferStage stage)
    {
        if (DownloadProgressChanged != null)
            DownloadProgressChanged(this,
                new TransferProgressChangedEventArgs(bytesReceived, totalBytesToReceive, progress, stage));
    }

    public event EventHandler<TransferProgressChangedEventArgs> UploadProgressChanged;

    protected void CallUploadProgressChanged(ulong bytesSend, ulong totalBytesToSend, int progress,
        TransferStage stage)
    {
        if (UploadProgressChanged != null)
            UploadProgressChanged(this,
                new TransferProgressChangedEventArgs(bytesSend, totalBytesToSend, progress, stage));
    }


    private async Task<IReadOnlyCollection<WebDavResource>> ListResources(string? uri)
    {
        // A null or empty path is sent as "/". On failure the message begins with the numeric
        // status, for example "404 Not Found", and callers search it for that text.
        if (string.IsNullOrEmpty(uri))
            uri = "/";
        var response = await _webDavClient.Propfind(uri);
        if (response.IsSuccessful)
        {
            return response.Resources;
        }

        throw new Exception($"{response.StatusCode} {response.Description}");
    }

    private bool NetworkExceptionContains(Exception e, string @string)
    {
        // Only the exception and its direct inner exception are checked, case-insensitively;
        // deeper causes are not searched.
        return e.Message.Contains(@string, StringComparison.InvariantCultureIgnoreCase) ||
               e.InnerException != null &&
               e.InnerException.Message.Contains(@string, StringComparison.InvariantCultureIgnoreCase);
    }

    public async Task<WebDavLoginResult> PerformWebDavLogin(string serverUrl, string username, string password, bool ignoreCertificateErrors)
    {
        var networkCredentials = new NetworkCredential(username, password);
        try
        {
            // This is set before the clients are built, so it holds even when construction fails;
            // later file URIs are formed by concatenating onto it.
            _baseUrl = serverUrl;

            // Android gets the certificate callback through SocketsHttpHandler.SslOptions, other
            // platforms through HttpClientHandler. Both send credentials up front and accept any
            // certificate when ignoreCertificateErrors is true, otherwise only one with no policy
            // errors.
            if (_platformService.IsAndroid)
            {
                var sslOptions = new SslClientAuthenticationOptions
                {
                    RemoteCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) =>
                    {
                        if (ignoreCertificateErrors)
                        {
                            return true;
                        }

                        return sslPolicyErrors == SslPolicyErrors.None;
                    }
                };
                var httpClientHandler = new SocketsHttpHandler
                {
                    SslOptions = sslOptions,
                    PreAuthenticate = true,
                    UseProxy = true,
                    Credentials = networkCredentials,
                };

                // A malformed serverUrl throws here and comes back from the catch below as a
                // failed result carrying the exception message.
                _httpClient = new HttpClient(httpClientHandler)
                {
                    BaseAddress = new Uri(serverUrl)
                };

                _webDavClient = new WebDavClient(_httpClient);
            }
            else
            {
                var httpClientHandler = new HttpClientHandler();
                httpClientHandler.ServerCertificateCustomValidationCallback = (message, cert, chain, errors) =>
                {
                    if (ignoreCertificateErrors)
                        return true;

                    return errors == SslPolicyErrors.None;
                };
                httpClientHandler.PreAuthenticate = true;
                httpClientHandler.UseProxy = true;
                httpClientHandler.Credentials = networkCredentials;
                // This keeps the process's default credentials out, so only the given username and
                // password are offered.
                httpClientHandler.UseDefaultCredentials = false;
                _httpClient = new HttpClient(httpClientHandler)
                {
                    BaseAddress = new Uri(serverUrl)
                };
                _webDavClient = new WebDavClient(_httpClient);
            }
        }
        catch (Exception e)
        {
            return new WebDavLoginResult(false, e.Message);
        }

        try
        {
            // PROPFIND needs the credentials on every server; some (rclone) answer OPTIONS without them.
            var request = new HttpRequestMessage(new HttpMethod("PROPFIND"), this._baseUrl);
            // Depth 0 asks about the base collection itself and not its children, which keeps the
            // probe small.
            request.Headers.Add("Depth", "0");
            var response = await _httpClient.SendAsync(request);
            // A non-success status throws here, and the catch then sorts the failure by text found
            // in the exception messages.
            response.EnsureSuccessStatusCode();
        }
        catch (Exception e)
        {
            if (e.Message.Contains("404"))
            {
                // A 404 on the base URL still counts as a successful login with no message.
                return new WebDavLoginResult(true, "");
            }
            else if (e.Message.Contains("405"))
            {
                return new WebDavLoginResult(false, Resources.WebDavNoAccess);
            }
            else if (NetworkExceptionContains(e, "Trust"))
            {
                return new WebDavLoginResult(false, Resources.WebDavCertificateError);
            }
            else if (NetworkExceptionContains(e, "1001") ||
                     NetworkExceptionContains(e, "1005") ||
                     NetworkExceptionContains(e, "1003"))
            {
                return new WebDavLoginResult(false, Resources.WebDavTimeoutError);
            }
            else if (NetworkExceptionContains(e, "1009"))
            {
                return new WebDavLoginResult(false, Resources.NoInternetConnectionDescription);
            }

            // The inner message is used when it is non-empty, otherwise the outer one.
            return new WebDavLoginResult(false,
                !string.IsNullOrEmpty(e.InnerException?.Message) ? e.InnerException.Message : e.Message);
        }

        return new WebDavLoginResult(true, "");
    }

    /// <summary>
    /// Url that exist
    /// </summary>
    /// <param name="url">Url that exist</param>
    public async Task<bool> ExistsAsync(string url)
    {
        try
        {
            // Nothing is created here. Only errors that mention Not Found or 404 count as absent;
            // any other exception reports the path as existing.
            return await FolderExists(url, false);
        }
        catch (Exception ex)
        {
            if (ex.Message.Contains("Response: Not Found") ||
                ex.Message.Contains("404"))
                return false;

            return true;
        }
    }

    private async Task<bool> FolderExists(string url, bool create)
    {
        bool found = false;
        // The path is walked one segment at a time: for "a/b" the first pass lists the root and
        // looks for "a", and the second lists "a" and looks for "b". found is overwritten on each
        // pass, so the result reflects the last segment alone.
        var subFolders = url.Split('/');
        var folderUrl = string.Empty;
        var recentFolderUrl = string.Empty;
        foreach (var folder in subFolders)
        {
            recentFolderUrl = folderUrl;
            if (string.IsNullOrEmpty(folderUrl))
                folderUrl = folder;
            else
                folderUrl += folder.Prepend("/");
            try
            {
                found = (await ListResources(recentFolderUrl)).Any(folder_ => folder_.Name() == folder);
                if (!found && create)
                {
                    await _webDavClient.Mkcol(folderUrl);
                    found = (await _webDavClient.Mkcol(folderUrl)).IsSuccessful;
                }
            }
            catch (Exception e)
            {
                // A listing error skips creation for that segment and counts as found unless its
                // message names Not Found or 404.
                found = !e.Message.Contains("Response: Not Found") && !e.Message.Contains("404");
            }
        }

        return found;
    }

    public async Task<Uri?> CreateFolder(string url)
    {
        // When the walk reports failure, every prefix of the path is sent to MKCOL in turn and the
        // responses are not checked.
        var exists = await FolderExists(url, true);
        if (!exists)
        {
            var subFolders = url.Split('/');
            var folderUrl = string.Empty;
            foreach (var folder in subFolders)
            {
                if (string.IsNullOrEmpty(folderUrl))
                    folderUrl = folder;
                else
                    folderUrl = folderUrl + "/" + folder;

                await _webDavClient.Mkcol(folderUrl);
            }
        }


        try
        {
            // The result is _baseUrl plus the path with a leading '/' added; text that does not
            // form a valid URI yields null.
            return new Uri(_baseUrl + url.Prepend("/"));
        }
        catch (Exception ex)
        {
            return null;
        }
    }

    public async Task<CloudFile?> CheckIfNewestFileIsOlderThan(string folder, string fileExtension, string filePrefix,
        DateTime dateTime)
    {
        var newestFile = await GetNewestFile(folder, fileExtension, filePrefix);
        // The newest match is returned only when it was modified strictly later than dateTime;
        // otherwise, or when nothing matches, the result is null.
        if (newestFile != null && newestFile.LastModifiedUtcDateTime > dateTime)
            return newestFile;
        else
            return null;
    }

    public async Task<CloudFile?> HasNewerFile(string uploadedFilename, string folder, DateTime dateTime)
    {
        try
        {
            // The limit is converted to local time before it is compared with the listed dates;
            // this conversion treats a DateTime of unspecified kind as UTC.
            dateTime = dateTime.ToLocalTime();
            var files = await ListResources(folder);
            foreach (var file in files)
            {
                // Only the first resource with a matching name is considered, and if it is not
                // newer the search ends with null.
                if (file.Name() == uploadedFilename)
                {
                    if (file.LastModifiedDate.HasValue && file.LastModifiedDate.Value > dateTime)
                    {
                        return new CloudFile(file.Name(), _baseUrl + file.Uri, file.LastModifiedDate.Value);
                    }

                    return null;
                }
            }

            return null;
        }
        catch (Exception e)
        {
            // A missing folder means no newer file, and other listing errors are rethrown.
            if (e.Message.Contains("404"))
                return null;

            throw;
        }
    }

    public async Task<bool> UploadFile(string uploadedFilename, IStorageFileWrapper file, Uri folder,
        CancellationTokenSource cancellationTokenSource)
    {
        var destUri = new Uri(folder.ToString().Append("/") + uploadedFilename);
        using (var stream = await file.OpenStreamForReadAsync())
        {
            var response = await _webDavClient.PutFile(destUri, stream);
            // A failed PUT throws with its status and description, so the method never returns
            // false.
            if (!response.IsSuccessful)
            {
                throw new Exception($"{response.StatusCode}: {response.Description}");
            }

            return true;
        }
    }


    public async Task<DateTime?> GetModifiedDate(string file, string folder)
    {
        var files = await ListResources(folder);
        foreach (var fileInfo in files)
        {
            // Matching is by last URI segment, and null comes back when nothing matches or the
            // server gave no date.
            if (fileInfo.Name() == file)
            {
                return fileInfo.LastModifiedDate;
            }
        }

        return null;
    }
    public async Task<DateTime?> GetModifiedDate(Uri uri, string folder)
    {
        var files = await ListResources(folder);
        foreach (var fileInfo in files)
        {
            // This is an exact, case-sensitive comparison of the listing's URI text with
            // uri.ToString(), so both must use the same form.
            if (fileInfo.Uri == uri.ToString())
            {
                return fileInfo.LastModifiedDate;
            }
        }

        return null;
    }

    public async Task<CloudFile?> GetNewestFile(string parentFolder, string fileExtension, string filePrefix)
    {
        var files = await ListResources(parentFolder);
        var filteredFiles = new List<WebDavResource>();
        foreach (var file in files)
        {
            // With an empty prefix every resource passes whatever its extension; otherwise both
            // the prefix and the extension must match.
            if (string.IsNullOrEmpty(filePrefix) ||
                (file.Name().StartsWith(filePrefix) && file.Name().EndsWith(fileExtension)))
            {
                filteredFiles.Add(file);
            }
        }

        if (filteredFiles.Count > 0)
        {
            // The newest file is chosen by descending name order, not by modification date; for
            // example "b_2" ranks above "b_10" because '2' sorts after '1'.
            var file = filteredFiles.OrderByDescending(item => item.Name()).FirstOrDefault();
            if (file != null &&
                Uri.TryCreate(file.Uri, UriKind.RelativeOrAbsolute, out var uri))
                return new CloudFile(file.Name(), _baseUrl + uri, file.LastModifiedDate.Value);
        }

        return null;
    }

    public async Task<IStorageFileWrapper> DownloadFile(StorageFolderType storageFolderType, string folder,
        Uri sourcefile, string destfile, CancellationTokenSource cancellationTokenSource)
    {
        var storageFolder = await _storageService.GetFolder(storageFolderType);
        // Only the last segment of sourcefile is kept and placed under folder, so the request path
        // is "folder/name" wherever sourcefile pointed.
        var path = folder + "/" + sourcefile.ToString().LastSeparatedPart(new[] { '/' });
        var response = await _webDavClient.GetProcessedFile(path);
        // A failed response or a missing stream throws before any local file is created, so an
        // existing destination is left as it was.
        if (!response.IsSuccessful || response.Stream == null)
        {
            throw new Exception($"{response.StatusCode}: {response.Description}");
        }

        var storageFile = await storageFolder.CreateFileAsync(destfile, CreationCollisionOption.ReplaceExisting);

        using (var stream = await storageFile.OpenStreamForWriteAsync())
        {
            await response.Stream.CopyToAsync(stream);
        }

        return storageFile;
    }

    /// <summary>
    /// This and the other members that throw NotImplementedException are interface members this
    /// service does not serve; the working WebDAV methods are the overloads above.
    /// </summary>
    public Task<JsonElement?> CreateFolder(string name, string parentFolder)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// An explicit implementation is needed because the public CreateFolder(string) above returns
    /// Task&lt;Uri?&gt;; calls made through ICloudDriveService land here and throw.
    /// </summary>
    Task<JsonElement?> ICloudDriveService.CreateFolder(string name)
    {
        throw new NotImplementedException();
    }

    public Task<string> UploadFile(string name, IStorageFileWrapper storageFile, string folder,
        CancellationTokenSource? cancellationTokenSource = null)
    {
        throw new NotImplementedException();
    }

    public Task<string> UploadFile(string name, IStorageFileWrapper storageFile,
        CancellationTokenSource? cancellationTokenSource = null)
    {
        throw new NotImplementedException();
    }

    public Task<IStorageFileWrapper> DownloadFile(StorageFolderType folderType, string id, string name, string folder,
        CancellationTokenSource? cancellationTokenSource = null)
    {
        throw new NotImplementedException();
    }

    public Task<IStorageFileWrapper> DownloadFile(StorageFolderType folderType, string id, string name,
        CancellationTokenSource? cancellationTokenSource = null)
    {
        throw new NotImplementedException();
    }

    public Task<JsonElement?> GetFolder(string name, string parentFolder)
    {
        throw new NotImplementedException();
    }

    public Task<JsonElement?> GetFolder(string name)
    {
        throw new NotImplementedException();
    }

    public Task<List<JsonElement>> GetFolders(string parentFolder)
    {
        throw new NotImplementedException();
    }

    public Task<List<JsonElement>> GetFiles(string parentFolder)
    {
        throw new NotImplementedException();
    }

    public Task<JsonElement?> GetFileByName(string name, string parentFolder)
    {
        throw new NotImplementedException();
    }

    public Task<(bool, bool, DateTime?)> HasNewerFile(string parentFolder, string fileExtension, DateTime dateTime,
        string filePrefix = "")
    {
        throw new NotImplementedException();
    }

    public Task<(bool, DateTime)> GetModifiedDate(JsonElement file)
    {
        throw new NotImplementedException();
    }

    public Task<bool> PerformLogout()
    {
        throw new NotImplementedException();
    }


    public WebAuthenticationResponse ContinueLogin(Uri uri, string state, string? codeVerifier)
    {
        throw new NotImplementedException();
    }

    public Task<ulong> GetQuotaBytesLeft()
    {
        throw new NotImplementedException();
    }

    public Task<string?> GetUserName()
    {
        throw new NotImplementedException();
    }

    public Task DeleteFile(string fileId)
    {
        throw new NotImplementedException();
    }

    public Task<(int, List<string>)> LoadEventFiles(string? parentFolder, string? fileExtension, int beginningWithEventIndex)
    {
        throw new NotImplementedException();
    }

    public Task RenameFile(string id, string name)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Callers holding ICloudDriveService reach this throwing version, while callers holding
    /// WebDavService get the working public GetNewestFile above.
    /// </summary>
    Task<CloudFile?> ICloudDriveService.GetNewestFile(string? parentFolder, string fileExtension, string? filePrefix)
    {
        throw new NotImplementedException("Not used in WebDAV");
    }

    public Task<List<CloudFile?>> GetFiles(string parentFolder, string fileExtension, string filePrefix = "")
    {
        throw new NotImplementedException();
    }
}
