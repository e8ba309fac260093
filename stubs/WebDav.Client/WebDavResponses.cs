// Stand-in for WebDav.Client's result types (package not served here): status of a WebDAV request,
// the resources a PROPFIND listed, and the body stream of a GET.
namespace WebDav;

public class WebDavResponse
{
    public WebDavResponse(int statusCode, string description)
    {
        StatusCode = statusCode;
        Description = description;
    }

    public int StatusCode { get; }
    public string Description { get; }
    public bool IsSuccessful => StatusCode >= 200 && StatusCode <= 299;
}

public class PropfindResponse : WebDavResponse
{
    public PropfindResponse(int statusCode, string description, IReadOnlyCollection<WebDavResource> resources)
        : base(statusCode, description)
    {
        Resources = resources;
    }

    public IReadOnlyCollection<WebDavResource> Resources { get; }
}

public class WebDavStreamResponse : WebDavResponse
{
    public WebDavStreamResponse(int statusCode, string description, Stream stream)
        : base(statusCode, description)
    {
        Stream = stream;
    }

    public Stream Stream { get; }
}

/// <summary>One entry of a PROPFIND listing: its href (percent-decoded) and last-modified time (local).</summary>
public class WebDavResource
{
    public WebDavResource(string uri, DateTime? lastModifiedDate)
    {
        Uri = uri;
        LastModifiedDate = lastModifiedDate;
    }

    public string Uri { get; }
    public DateTime? LastModifiedDate { get; }
}
