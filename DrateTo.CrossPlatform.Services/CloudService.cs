/*
 * Wraps HTTP calls to a cloud storage API and turns the JSON file entries it returns into
 * CloudFile objects. Each verb helper funnels into Send, which refuses to go out without an
 * AccessToken, builds a no-cache request with GetRequest and sends it through one lazily created
 * HttpClient. ToCloudFile reads name, id, size and modification time using property names supplied
 * by other members of the partial class, and ToSortedCloudFiles filters by prefix and extension
 * before ordering. GetNewestFile and CheckIfNewestFileIsOlderThan build on GetFiles to pick the
 * first file and compare its timestamp.
 */
using DrateTo.ServiceInterfaces;
using Microsoft.Extensions.Logging;
using ServiceInterfaces.Cloud;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading.Tasks;

namespace DrateTo.CrossPlatform.Services
{
    public partial class CloudService
    {
        #region properties privat

        private ILogger<CloudService> logger;
        /// <summary>
        /// Created on first use by GetHttpClient and then reused for every request this instance
        /// sends.
        /// </summary>
        private HttpClient _httpClient;

        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudService"/> class.
        /// </summary>
        /// <param name="logger">The logger.</param>
        public CloudService(ILogger<CloudService> logger)
        {
            this.logger = logger;
        }

        #endregion

        #region properties

        /// <summary>
        /// Send checks this before every request and GetRequest puts it in the Bearer header, so it
        /// must be set before any verb helper is called.
        /// </summary>
        public string? AccessToken { get; set; }

        #endregion

        #region Events

        public event EventHandler<TransferProgressChangedEventArgs>? DownloadProgressChanged;

        /// <summary>
        /// Raises DownloadProgressChanged only when a handler is attached, wrapping the byte
        /// counts, percentage and stage in one event args object.
        /// </summary>
        protected void CallDownloadProgressChanged(ulong bytesReceived, ulong totalBytesToReceive, int progress, TransferStage stage)
        {
            if (DownloadProgressChanged != null)
            {
                DownloadProgressChanged(this, new TransferProgressChangedEventArgs(bytesReceived, totalBytesToReceive, progress, stage));
            }
        }

        public event EventHandler<TransferProgressChangedEventArgs>? UploadProgressChanged;

        /// <summary>
        /// Mirrors CallDownloadProgressChanged for uploads.
        /// </summary>
        protected void CallUploadProgressChanged(ulong bytesSend, ulong totalBytesToSend, int progress, TransferStage stage)
        {
            if (UploadProgressChanged != null)
            {
                UploadProgressChanged(this, new TransferProgressChangedEventArgs(bytesSend, totalBytesToSend, progress, stage));
            }
        }

        #endregion

        #region nethods protected

        private HttpClient GetHttpClient()
        {
            _httpClient ??= new HttpClient();
            return _httpClient;
        }

        protected async Task<HttpResponseMessage> Get(string query)
        {
            return await Send(HttpMethod.Get, query);
        }

        protected async Task<HttpResponseMessage> Post(string query, HttpContent? content = null)
        {
            return await Send(HttpMethod.Post, query, content);
        }

        protected async Task<HttpResponseMessage> Put(string query, HttpContent content, HttpCompletionOption completionOption = HttpCompletionOption.ResponseContentRead, bool authorize = true)
        {
            return await Send(HttpMethod.Put, query, content, completionOption, authorize);
        }

        protected async Task<HttpResponseMessage> Patch(string query, HttpContent content, HttpCompletionOption completionOption = HttpCompletionOption.ResponseContentRead)
        {
            return await Send(new HttpMethod("PATCH"), query, content, completionOption);
        }

        protected async Task<HttpResponseMessage> Delete(string query, HttpCompletionOption completionOption = HttpCompletionOption.ResponseContentRead)
        {
            return await Send(HttpMethod.Delete, query, null, completionOption);
        }

        /// <summary>
        /// Every verb helper ends here, so the token check applies even when authorize is false.
        /// </summary>
        protected async Task<HttpResponseMessage> Send(HttpMethod method, string query, HttpContent? content = null, HttpCompletionOption completionOption = HttpCompletionOption.ResponseContentRead, bool authorize = true)
        {
            // With no token, a locally built 400 response comes back and nothing reaches the
            // network, so callers see a failed status rather than an exception.
            if(string.IsNullOrEmpty(AccessToken))
            {
                return new HttpResponseMessage(HttpStatusCode.BadRequest);
            }

            var request = GetRequest(method, query, authorize, content);
            var client = GetHttpClient();
            return await client.SendAsync(request, completionOption);
        }

        protected HttpRequestMessage GetRequest(HttpMethod method, string query, bool authorize = true, HttpContent? content = null)
        {
            // The query must be a full absolute URL; a relative path makes the Uri constructor
            // throw.
            HttpRequestMessage request = new HttpRequestMessage(method, new Uri(query, System.UriKind.Absolute));
            if (authorize)
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);
            }
            request.Headers.CacheControl = new CacheControlHeaderValue()
            {
                NoCache = true,
                NoStore = true
            };
            request.Headers.Pragma.Add(new NameValueHeaderValue("no-cache"));
            if (content != null)
            {
                request.Content = content;
            }

            return request;
        }

        /// <summary>
        /// Returns null, after logging, when the name or id is not a string or the modification
        /// time cannot be parsed.
        /// </summary>
        protected CloudFile? ToCloudFile(JsonElement element)
        {
            var name = element.GetProperty(GetNamePropertyName()).GetString();
            var id = element.GetProperty("id").GetString();
            var date = GetLastModifiedDateTime(element);
            // The size is read as raw JSON text, so a numeric value such as 1024 becomes "1024"
            // and then 1024 through Convert.ToUInt64.
            var sizeString = element.GetProperty(GetSizePropertyName()).ToString();

            if (name == null || id == null || date == null)
            {
                logger.LogInformation("Could not extract necessary properties from JsonElement to create CloudFile.");
                return null;
            }

            ulong size = Convert.ToUInt64(sizeString);
            return new CloudFile(name, id, date.Value, size);
        }

        /// <summary>
        /// Applies the filters in order: unreadable entries, then the optional prefix, then the
        /// extension. An empty fileExtension matches every name.
        /// </summary>
        protected List<CloudFile> ToSortedCloudFiles(List<JsonElement> files, string fileExtension, string filePrefix = "")
        {
            List<CloudFile> cloudFiles = new List<CloudFile>();
            foreach (JsonElement file in files)
            {
                var cloudFile = ToCloudFile(file);
                if(cloudFile == null)
                {
                    continue;
                }

                if (!string.IsNullOrEmpty(filePrefix) && !cloudFile.Name.StartsWith(filePrefix))
                {
                    continue;
                }

                if (!cloudFile.Name.EndsWith(fileExtension))
                {
                    continue;
                }

                cloudFiles.Add(cloudFile);
            }
            // Orders by name, not by date, with the largest name first; for example "save_010.db"
            // comes before "save_002.db", so names need sortable numbering for the first entry to
            // be the latest.
            return cloudFiles.OrderByDescending(f => f.Name).ToList();
        }

        /// <summary>
        /// Helper to get a UTC DateTime from a JsonElement for a specific property.
        /// </summary>
        /// <param name="file">The JsonElement representing the file.</param>
        /// <param name="propertyName">The name of the property to extract.</param>
        /// <param name="dateTime">The out parameter for the resulting DateTime.</param>
        /// <returns>True if the date was successfully parsed, otherwise false.</returns>
        private bool TryGetUtcDateTimeFromJsonElement(JsonElement file, string propertyName, out DateTime dateTime)
        {
            JsonElement dateTimeElement = file.GetProperty(propertyName);

            // Handle cases where the JSON value might be a string or a number.
            string? dateTimeString = dateTimeElement.ValueKind == JsonValueKind.String
                ? dateTimeElement.GetString()
                : dateTimeElement.ToString();

            // DateTimeOffset.TryParse reads an explicit offset, so a "+02:00" value becomes UTC by
            // subtracting two hours; text without an offset is taken as local time.
            if (!string.IsNullOrEmpty(dateTimeString) && DateTimeOffset.TryParse(dateTimeString, out var offset))
            {
                dateTime = offset.UtcDateTime;
                return true;
            }

            // Callers must check the return value, since a failed parse leaves the default
            // DateTime.
            dateTime = default;
            return false;
        }

        /// <summary>
        /// Gets the last modified date of a file from a JsonElement in UTC.
        /// The specific property name should be defined in the derived service class.
        /// </summary>
        /// <param name="file">The JsonElement representing the file.</param>
        /// <returns>The last modified date in UTC, or null if not found.</returns>
        public DateTime? GetLastModifiedDateTime(JsonElement file)
        {
            // We assume derived classes will implement GetModifiedDateTimePropertyName()
            if (TryGetUtcDateTimeFromJsonElement(file, GetModifiedDateTimePropertyName(), out var lastModified))
            {
                return lastModified;
            }
            return null;
        }

        /// <summary>
        /// Returns the first entry GetFiles yields for the folder, or null when it yields none.
        /// </summary>
        public async Task<CloudFile?> GetNewestFile(string parentFolder, string fileExtension, string filePrefix = "")
        {
            var files = await GetFiles(parentFolder, fileExtension, filePrefix);
            return files.FirstOrDefault();
        }

        /// <summary>
        /// Returns the newest file in the specified folder if it was modified more than ten seconds after the given date.
        /// </summary>
        public async Task<CloudFile?> CheckIfNewestFileIsOlderThan(string folder, string fileExtension, string filePrefix, DateTime dateTime)
        {
            // Returns the file only if its time is more than ten seconds past dateTime; with
            // dateTime at 12:00:00 a file at 12:00:05 gives null and one at 12:00:11 is returned.
            var file = await GetNewestFile(folder, fileExtension, filePrefix);
            if (file != null)
            {
                var fileDateTime = file.LastModifiedUtcDateTime;
                // DateTime comparison ignores Kind, so dateTime should be UTC to match
                // LastModifiedUtcDateTime; the ten second margin keeps small timestamp differences
                // from counting as a newer file.
                if (fileDateTime > dateTime.AddSeconds(10)) // when dropbox uploads were chanded or something
                {
                    return file;
                }
            }
            return null;
        }
        #endregion
    }
}
