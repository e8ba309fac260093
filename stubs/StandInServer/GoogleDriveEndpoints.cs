// Stand-in for the Google Drive API v2 and v3 (www.googleapis.com/drive/..., /upload/drive/...): lists with
// the q forms the program sends (title/name, folder mime type, 'ID' in parents), creates folders, uploads
// (media, multipart), updates, downloads and reports the quota, on a DriveStore per API version.
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Net.Http.Headers;

namespace StandInServer;

public static class GoogleDriveEndpoints
{
    private const string FolderMimeType = "application/vnd.google-apps.folder";
    /// <summary>
    /// A fixed 15 GiB limit that both about endpoints report, whereas Google Drive reports the
    /// signed-in account's own storage limit.
    /// </summary>
    private const long Quota = 15L * 1024 * 1024 * 1024;
    private static readonly Regex Quoted = new(@"'((?:[^'\\]|\\.)*)'");

    public static void Map(WebApplication app, OAuthTokens tokens, DriveStore v2, DriveStore v3)
    {
        const string v2Files = "/www.googleapis.com/drive/v2/files/{id?}";
        app.MapGet(v2Files, (HttpRequest request, string id) => Guard(request, tokens, () =>
        {
            if (id == null)
                return Results.Json(new { items = List(v2, request.Query["q"]).Select(item => V2Json(request, item)) });
            var item = v2.Get(id);
            if (item == null) return Results.NotFound();
            // The content always goes out as application/octet-stream, where Drive serves a file
            // with its own MIME type.
            return request.Query["alt"] == "media" ? Results.Bytes(v2.Read(item), "application/octet-stream") : Results.Json(V2Json(request, item));
        }));
        app.MapPost(v2Files, (HttpRequest request) => Guard(request, tokens, async () =>
        {
            var metadata = await ReadJson(request);
            var item = v2.Create(FirstParent(metadata, v2.RootId), Text(metadata, "title") ?? "Untitled", Text(metadata, "mimeType") == FolderMimeType);
            return Results.Json(V2Json(request, item));
        }));
        app.MapPut(v2Files, (HttpRequest request, string id) => Guard(request, tokens, async () =>
        {
            var item = id == null ? null : v2.Get(id);
            if (item == null) return Results.NotFound();
            var metadata = await ReadJson(request);
            v2.Update(item, Text(metadata, "title"), FirstParent(metadata, null));
            return Results.Json(V2Json(request, item));
        }));
        app.MapDelete(v2Files, (HttpRequest request, string id) => Guard(request, tokens, () => Delete(v2, id)));
        app.MapMethods("/www.googleapis.com/upload/drive/v2/files/{id?}", new[] { "POST", "PUT" }, (HttpRequest request, string id) => Guard(request, tokens, async () =>
        {
            var content = await ReadBytes(request);
            DriveItem item;
            if (id == null)
                item = v2.Create(v2.RootId, "Untitled", false, content);
            else if ((item = v2.Get(id)) != null)
                v2.Write(item, content);
            else
                return Results.NotFound();
            return Results.Json(V2Json(request, item));
        }));
        app.MapGet("/www.googleapis.com/drive/v2/about/", (HttpRequest request) => Guard(request, tokens, () =>
            Results.Json(new { quotaBytesTotal = Quota.ToString(), quotaBytesUsed = v2.UsedBytes().ToString() })));

        const string v3Files = "/www.googleapis.com/drive/v3/files/{id?}";
        app.MapGet(v3Files, (HttpRequest request, string id) => Guard(request, tokens, () =>
        {
            if (id == null)
                return Results.Json(new { files = List(v3, request.Query["q"]).Select(V3Json) });
            var item = v3.Get(id);
            if (item == null) return Results.NotFound();
            return request.Query["alt"] == "media" ? Results.Bytes(v3.Read(item), "application/octet-stream") : Results.Json(V3Json(item));
        }));
        app.MapPost(v3Files, (HttpRequest request) => Guard(request, tokens, async () =>
        {
            var metadata = await ReadJson(request);
            var item = v3.Create(FirstParent(metadata, v3.RootId), Text(metadata, "name") ?? "Untitled", Text(metadata, "mimeType") == FolderMimeType);
            return Results.Json(V3Json(item));
        }));
        app.MapDelete(v3Files, (HttpRequest request, string id) => Guard(request, tokens, () => Delete(v3, id)));
        app.MapPost("/www.googleapis.com/upload/drive/v3/files/", (HttpRequest request) => Guard(request, tokens, async () =>
        {
            JsonElement metadata = default;
            byte[] content = Array.Empty<byte>();
            if (MediaTypeHeaderValue.TryParse(request.ContentType, out var contentType) && contentType.MediaType.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase))
            {
                // metadata first, then the file, as Drive's multipart upload takes them (form-data or related).
                var reader = new MultipartReader(HeaderUtilities.RemoveQuotes(contentType.Boundary).Value!, request.Body);
                var index = 0;
                for (var section = await reader.ReadNextSectionAsync(); section != null; section = await reader.ReadNextSectionAsync(), index++)
                {
                    using var buffer = new MemoryStream();
                    await section.Body.CopyToAsync(buffer);
                    if (index == 0) metadata = JsonDocument.Parse(buffer.ToArray()).RootElement;
                    else content = buffer.ToArray();
                }
            }
            else
            {
                content = await ReadBytes(request);
            }

            var item = v3.Create(FirstParent(metadata, v3.RootId), Text(metadata, "name") ?? "Untitled", false, content);
            return Results.Json(V3Json(item));
        }));
        app.MapPatch("/www.googleapis.com/upload/drive/v3/files/{id}", (HttpRequest request, string id) => Guard(request, tokens, async () =>
        {
            var item = v3.Get(id);
            if (item == null) return Results.NotFound();
            v3.Write(item, await ReadBytes(request));
            return Results.Json(V3Json(item));
        }));
        app.MapGet("/www.googleapis.com/drive/v3/about/", (HttpRequest request) => Guard(request, tokens, () =>
            Results.Json(new { storageQuota = new { limit = Quota.ToString(), usage = v3.UsedBytes().ToString() } })));
    }

    /// <summary>Items matching q: trashed=false and title='T'/name='T' and mimeType='folder' and 'P' in parents.</summary>
    private static IEnumerable<DriveItem> List(DriveStore store, string q)
    {
        IEnumerable<DriveItem> items = store.All();
        foreach (var condition in Regex.Split(q ?? string.Empty, @"\s+and\s+"))
        {
            var match = Quoted.Match(condition);
            var value = match.Success ? Regex.Replace(match.Groups[1].Value, @"\\(.)", "$1") : null;
            // A condition must begin with the field name and "=" with no space between them.
            // Written as "title = 'x'", it matches no branch and is skipped. trashed=false,
            // contains and every other operator are skipped the same way, so they narrow nothing,
            // whereas Drive applies them.
            if (condition.StartsWith("title=") || condition.StartsWith("name="))
                items = items.Where(item => item.Name == value);
            else if (condition.StartsWith("mimeType="))
                items = items.Where(item => item.IsFolder == (value == FolderMimeType));
            else if (condition.EndsWith("in parents"))
                items = items.Where(item => item.ParentId == value);
        }
        return items.OrderBy(item => item.Name);
    }

    private static IResult Delete(DriveStore store, string id)
    {
        var item = id == null ? null : store.Get(id);
        if (item == null) return Results.NotFound();
        store.Delete(item);
        return Results.NoContent();
    }

    /// <summary>
    /// Every file reports application/octet-stream. The mimeType sent at creation only decides
    /// whether the item is a folder or a file, whereas Drive keeps the MIME type it was given.
    /// downloadUrl points back at this server.
    /// </summary>
    private static object V2Json(HttpRequest request, DriveItem item) => new
    {
        id = item.Id,
        title = item.Name,
        mimeType = item.IsFolder ? FolderMimeType : "application/octet-stream",
        modifiedDate = item.Modified.ToString("o"),
        fileSize = item.Size.ToString(),
        parents = new[] { new { id = item.ParentId } },
        downloadUrl = $"{request.Scheme}://{request.Host}/www.googleapis.com/drive/v2/files/{item.Id}?alt=media",
    };

    private static object V3Json(DriveItem item) => new
    {
        id = item.Id,
        name = item.Name,
        mimeType = item.IsFolder ? FolderMimeType : "application/octet-stream",
        modifiedTime = item.Modified.ToString("o"),
        size = item.Size.ToString(),
        parents = new[] { item.ParentId },
    };

    private static string FirstParent(JsonElement metadata, string fallback)
    {
        if (metadata.ValueKind != JsonValueKind.Object || !TryGet(metadata, "parents", out var parents) || parents.ValueKind != JsonValueKind.Array || parents.GetArrayLength() == 0)
            return fallback;
        var parent = parents[0];
        return parent.ValueKind == JsonValueKind.String ? parent.GetString() : TryGet(parent, "id", out var id) ? id.GetString() : fallback;
    }

    private static string Text(JsonElement element, string name) =>
        element.ValueKind == JsonValueKind.Object && TryGet(element, name, out var value) && value.ValueKind == JsonValueKind.String ? value.GetString() : null;

    private static bool TryGet(JsonElement element, string name, out JsonElement value)
    {
        foreach (var property in element.EnumerateObject())
        {
            if (string.Equals(property.Name, name, StringComparison.OrdinalIgnoreCase))
            {
                value = property.Value;
                return true;
            }
        }
        value = default;
        return false;
    }

    private static async Task<JsonElement> ReadJson(HttpRequest request)
    {
        var bytes = await ReadBytes(request);
        return bytes.Length == 0 ? default : JsonDocument.Parse(bytes).RootElement;
    }

    public static async Task<byte[]> ReadBytes(HttpRequest request)
    {
        using var buffer = new MemoryStream();
        await request.Body.CopyToAsync(buffer);
        return buffer.ToArray();
    }

    /// <summary>401 unless the request carries an access token the sign-in stand-in handed out.</summary>
    public static Task<IResult> Guard(HttpRequest request, OAuthTokens tokens, Func<Task<IResult>> handler) =>
        tokens.IsAuthorized(request) ? handler() : Task.FromResult<IResult>(Results.Unauthorized());

    /// <summary>
    /// The 401 carries no body, unlike Google's APIs, which send a JSON error object with it. The
    /// same holds for the bare 404s that the handlers above return.
    /// </summary>
    public static IResult Guard(HttpRequest request, OAuthTokens tokens, Func<IResult> handler) =>
        tokens.IsAuthorized(request) ? handler() : Results.Unauthorized();
}
