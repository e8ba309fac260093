// Stand-in for WebDav.Client's WebDavClient (package not served here): PROPFIND (Depth 1), MKCOL, PUT and GET
// over the caller's HttpClient. Relative paths are resolved against HttpClient.BaseAddress.
using System.Globalization;
using System.Net.Http.Headers;
using System.Text;
using System.Xml.Linq;

namespace WebDav;

public class WebDavClient
{
    private static readonly XNamespace Dav = "DAV:";
    private static readonly HttpMethod PropfindMethod = new("PROPFIND");
    private static readonly HttpMethod MkcolMethod = new("MKCOL");

    /// <summary>
    /// The body asks only for getlastmodified, so each listed resource carries just its href and
    /// that date. WebDav.Client's Propfind without custom properties sends an allprop request and
    /// fills many more resource fields.
    /// </summary>
    private const string PropfindBody =
        "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
        "<D:propfind xmlns:D=\"DAV:\"><D:prop><D:getlastmodified/></D:prop></D:propfind>";

    private readonly HttpClient _httpClient;

    public WebDavClient(HttpClient httpClient)
    {
        _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
    }

    /// <summary>Lists a resource and its direct children (Depth: 1).</summary>
    public async Task<PropfindResponse> Propfind(string requestUri)
    {
        using var request = new HttpRequestMessage(PropfindMethod, ToUri(requestUri));
        request.Headers.Add("Depth", "1");
        request.Content = new StringContent(PropfindBody, Encoding.UTF8, "application/xml");

        using var response = await _httpClient.SendAsync(request).ConfigureAwait(false);
        var statusCode = (int)response.StatusCode;
        if (!response.IsSuccessStatusCode)
            return new PropfindResponse(statusCode, response.ReasonPhrase, Array.Empty<WebDavResource>());

        var xml = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        return new PropfindResponse(statusCode, response.ReasonPhrase, ParseMultistatus(xml));
    }

    /// <summary>Creates a collection (folder).</summary>
    public async Task<WebDavResponse> Mkcol(string requestUri)
    {
        using var request = new HttpRequestMessage(MkcolMethod, ToUri(requestUri));
        using var response = await _httpClient.SendAsync(request).ConfigureAwait(false);
        return new WebDavResponse((int)response.StatusCode, response.ReasonPhrase);
    }

    /// <summary>Uploads the stream's content to the given address.</summary>
    public async Task<WebDavResponse> PutFile(Uri requestUri, Stream stream)
    {
        using var request = new HttpRequestMessage(HttpMethod.Put, requestUri);
        request.Content = new StreamContent(stream);
        request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
        using var response = await _httpClient.SendAsync(request).ConfigureAwait(false);
        return new WebDavResponse((int)response.StatusCode, response.ReasonPhrase);
    }

    /// <summary>Downloads a file; the returned Stream reads the response body.</summary>
    public async Task<WebDavStreamResponse> GetProcessedFile(string requestUri)
    {
        var request = new HttpRequestMessage(HttpMethod.Get, ToUri(requestUri));
        var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead)
            .ConfigureAwait(false);
        var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
        return new WebDavStreamResponse((int)response.StatusCode, response.ReasonPhrase, stream);
    }

    private static Uri ToUri(string requestUri) =>
        new(requestUri ?? string.Empty, UriKind.RelativeOrAbsolute);

    private static IReadOnlyCollection<WebDavResource> ParseMultistatus(string xml)
    {
        var resources = new List<WebDavResource>();
        if (string.IsNullOrWhiteSpace(xml))
            return resources;

        var document = XDocument.Parse(xml);
        foreach (var response in document.Descendants(Dav + "response"))
        {
            var href = response.Element(Dav + "href")?.Value.Trim();
            if (string.IsNullOrEmpty(href))
                continue;

            DateTime? lastModified = null;
            foreach (var propstat in response.Elements(Dav + "propstat"))
            {
                if (!IsOkStatus(propstat.Element(Dav + "status")?.Value))
                    continue;
                var value = propstat.Element(Dav + "prop")?.Element(Dav + "getlastmodified")?.Value;
                if (!string.IsNullOrWhiteSpace(value) &&
                    DateTimeOffset.TryParse(value.Trim(), CultureInfo.InvariantCulture,
                        DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.AssumeUniversal, out var parsed))
                    lastModified = parsed.LocalDateTime;
            }

            resources.Add(new WebDavResource(Uri.UnescapeDataString(href), lastModified));
        }

        return resources;
    }

    // "HTTP/1.1 200 OK" → true; a propstat without status is taken as found.
    private static bool IsOkStatus(string status)
    {
        if (string.IsNullOrWhiteSpace(status))
            return true;
        var parts = status.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        return parts.Length > 1 && int.TryParse(parts[1], out var code) && code is >= 200 and < 300;
    }
}
