// Stand-in for Microsoft Graph v1.0 (graph.microsoft.com/v1.0) as the program calls it: the signed-in user,
// OneDrive (item by path, children, create folder, simple upload, upload session, rename, download, delete,
// quota), Outlook calendars and calendar views, and OneNote notebooks, sections, pages, page content and
// preview. Sites, teams and organizations: there are none.
using System.Collections.Concurrent;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace StandInServer;

/// <summary>
/// Answers the program's Graph calls from local drive, calendar and OneNote stores behind the
/// shared bearer-token check; unlike Graph, lists are never paged, a Prefer outlook.timezone header
/// is ignored so event times always come back in UTC, and the user's name and the quota total are
/// fixed values.
/// </summary>
public static class GraphEndpoints
{
    private const string Me = "/graph.microsoft.com/v1.0/me";
    private const long Quota = 5L * 1024 * 1024 * 1024;

    public static void Map(WebApplication app, OAuthTokens tokens, DriveStore drive, CalendarFolder calendars, OneNoteFolder oneNote)
    {
        IResult Guard(HttpRequest request, Func<IResult> handler) => GoogleDriveEndpoints.Guard(request, tokens, handler);

        // The user and the drive.
        app.MapGet(Me + "/", (HttpRequest request) => Guard(request, () =>
            Results.Json(new { displayName = "Stand-in user", userPrincipalName = "user@localhost" })));
        app.MapGet(Me + "/drive", (HttpRequest request) => Guard(request, () =>
            Results.Json(new { quota = new { total = Quota, used = drive.UsedBytes(), remaining = Quota - drive.UsedBytes() } })));
        app.MapMethods(Me + "/{**path}", new[] { "GET", "POST", "PUT", "PATCH", "DELETE" }, (HttpRequest request, string path) =>
            GoogleDriveEndpoints.Guard(request, tokens, () => Drive(request, drive, path)));

        // Upload sessions take their chunks without a token, as OneDrive's upload URLs do.

        app.MapPut("/standin/onedrive-upload/{id}", async (HttpRequest request, string id) =>
        {
            if (!sessions.TryGetValue(id, out var session)) return Results.NotFound();
            var range = request.Headers.ContentRange.ToString(); // bytes FROM-TO/TOTAL
            // Only the TOTAL after '/' is read, and each chunk is appended in arrival order;
            // OneDrive places the bytes by the FROM-TO range and checks it against the ranges it
            // expects.
            var total = long.Parse(range[(range.IndexOf('/') + 1)..]);
            await request.Body.CopyToAsync(session.content);
            if (session.content.Length < total)
                return Results.Json(new { nextExpectedRanges = new[] { $"{session.content.Length}-" } }, statusCode: 202);
            sessions.TryRemove(id, out _);
            var item = Put(drive, session.parentId, session.name, session.content.ToArray());
            return Results.Json(ItemJson(item), statusCode: 201);
        });

        // Outlook calendars.
        app.MapGet(Me + "/calendars", (HttpRequest request) => Guard(request, () =>
            Results.Json(new { value = calendars.Calendars().Select(calendar => new { id = calendar.Id, name = calendar.Name }) })));
        app.MapGet(Me + "/calendars/{id}/calendarview", (HttpRequest request, string id) => Guard(request, () => CalendarView(request, calendars.Calendar(id))));
        app.MapGet(Me + "/calendarview", (HttpRequest request) => Guard(request, () => CalendarView(request, calendars.Calendar(null))));

        // OneNote.
        app.MapGet(Me + "/onenote/notebooks", (HttpRequest request) => Guard(request, () =>
            Results.Json(new { value = oneNote.Notebooks().Select(id => new
            {
                id,
                displayName = OneNoteFolder.Name(id),
                sections = oneNote.Sections(id).Select(section => SectionJson(section)),
                sectionGroups = Array.Empty<object>(),
            }) })));
        app.MapGet(Me + "/onenote/notebooks/{id}/sections", (HttpRequest request, string id) => Guard(request, () =>
            oneNote.Sections(id) is { } sections ? Results.Json(new { value = sections.Select(SectionJson) }) : Results.NotFound()));
        app.MapGet(Me + "/onenote/notebooks/{id}/sectiongroups", (HttpRequest request, string id) => Guard(request, () =>
            oneNote.Sections(id) != null ? Results.Json(new { value = Array.Empty<object>() }) : Results.NotFound()));
        app.MapGet(Me + "/onenote/sections/{id}/pages", (HttpRequest request, string id) => Guard(request, () =>
            oneNote.Pages(id) is { } pages ? Results.Json(new { value = pages.Select(PageJson) }) : Results.NotFound()));
        app.MapGet(Me + "/onenote/pages", (HttpRequest request) => Guard(request, () =>
            Results.Json(new { value = oneNote.AllPages().Select(PageJson) })));
        app.MapGet(Me + "/onenote/pages/{id}", (HttpRequest request, string id) => Guard(request, () =>
            oneNote.PageExists(id) ? Results.Json(PageJson(id)) : Results.NotFound()));
        app.MapGet(Me + "/onenote/pages/{id}/content", (HttpRequest request, string id) => Guard(request, () =>
            oneNote.PageContent(id) is { } html ? Results.Content(html, "text/html") : Results.NotFound()));
        app.MapGet(Me + "/onenote/pages/{id}/preview", (HttpRequest request, string id) => Guard(request, () =>
            oneNote.PageContent(id) is { } html
                ? Results.Json(new { previewText = System.Text.RegularExpressions.Regex.Replace(html, "<[^>]*>", " ").Trim() })
                : Results.NotFound()));

        // No SharePoint sites, teams or organizations in this account.
        app.MapGet("/graph.microsoft.com/v1.0/sites/{**path}", (HttpRequest request) => Guard(request, () => Results.NotFound()));
        app.MapGet("/graph.microsoft.com/v1.0/groups/{**path}", (HttpRequest request) => Guard(request, () => Results.NotFound()));
        app.MapGet("/graph.microsoft.com/v1.0/organization", (HttpRequest request) => Guard(request, () => Results.Json(new { value = Array.Empty<object>() })));
        app.MapGet(Me + "/joinedTeams", (HttpRequest request) => Guard(request, () => Results.Json(new { value = Array.Empty<object>() })));
    }

    private static object SectionJson(string id) => new { id, displayName = OneNoteFolder.Name(id) };

    /// <summary>
    /// Level and order are always 0 and the client link is just "onenote:" plus the escaped id,
    /// unlike OneNote, which gives the page's place in its section and a real link.
    /// </summary>
    private static object PageJson(string id) => new
    {
        id,
        title = OneNoteFolder.Name(id),
        level = 0,
        order = 0,
        links = new { oneNoteClientUrl = new { href = "onenote:" + Uri.EscapeDataString(id) } },
    };

    private static readonly ConcurrentDictionary<string, (string parentId, string name, MemoryStream content)> sessions = new();

    private static IResult CalendarView(HttpRequest request, CalendarFile calendar)
    {
        if (calendar == null) return Results.NotFound();
        var events = CalendarFolder.Between(calendar, CalendarFolder.ParseQuery(request.Query["startDateTime"]), CalendarFolder.ParseQuery(request.Query["endDateTime"]));
        return Results.Json(new
        {
            value = events.Select(e => new
            {
                subject = e.Subject,
                bodyPreview = e.Description,
                start = new { dateTime = e.StartUtc.ToString("yyyy-MM-ddTHH:mm:ss.fffffff"), timeZone = "UTC" },
                end = new { dateTime = e.EndUtc.ToString("yyyy-MM-ddTHH:mm:ss.fffffff"), timeZone = "UTC" },
            }),
        });
    }

    /// <summary>
    /// OneDrive addressing: REF[:/PATH[:/ACTION]] or REF/ACTION, where REF is drive/root, drive/items/ID
    /// (also drive/items/root or drive/items/drive/root) and ACTION children, content or createUploadSession.
    /// </summary>
    private static async Task<IResult> Drive(HttpRequest request, DriveStore drive, string path)
    {
        var parts = path.Split(':');
        var reference = parts[0].TrimEnd('/');
        var itemPath = parts.Length > 1 ? parts[1].Trim('/') : string.Empty;
        var action = parts.Length > 2 ? parts[2].Trim('/') : string.Empty;
        if (parts.Length == 1)
        {
            foreach (var suffix in new[] { "/children", "/content" })
            {
                if (reference.EndsWith(suffix))
                {
                    action = suffix[1..];
                    reference = reference[..^suffix.Length];
                }
            }
        }

        if (reference.StartsWith("drive/")) reference = reference[6..];
        if (reference.StartsWith("items/")) reference = reference[6..];
        if (reference.StartsWith("drive/")) reference = reference[6..];
        var baseItem = reference == "root" ? null : drive.Get(reference);
        if (reference != "root" && baseItem == null) return Results.NotFound();
        var baseId = baseItem?.Id ?? drive.RootId;

        var method = request.Method;
        var names = itemPath.Split('/', StringSplitOptions.RemoveEmptyEntries).ToList();
        if (method == "PUT" && action == "content" && names.Count > 0)
        {
            var content = await GoogleDriveEndpoints.ReadBytes(request);
            var parentId = Folders(drive, baseId, names.Take(names.Count - 1));
            return Results.Json(ItemJson(Put(drive, parentId, names.Last(), content)), statusCode: 201);
        }
        if (method == "POST" && action == "createUploadSession" && names.Count > 0)
        {
            var parentId = Folders(drive, baseId, names.Take(names.Count - 1));
            var session = Guid.NewGuid().ToString("N");
            sessions[session] = (parentId, names.Last(), new MemoryStream());
            // Only uploadUrl is returned, without the expirationDateTime Graph adds, and a session
            // here never expires.
            return Results.Json(new { uploadUrl = $"{request.Scheme}://{request.Host}/standin/onedrive-upload/{session}" });
        }

        var item = baseItem;
        var id = baseId;
        foreach (var name in names)
        {
            item = drive.Find(id, name);
            if (item == null) return Results.NotFound(new { error = new { code = "itemNotFound" } });
            id = item.Id;
        }

        switch (method, action)
        {
            case ("GET", "children"):
                return Results.Json(new { value = drive.Children(id).Select(ItemJson) });
            case ("POST", "children"):
                var body = JsonDocument.Parse(await GoogleDriveEndpoints.ReadBytes(request)).RootElement;
                var folderName = body.GetProperty("name").GetString();
                // The body's @microsoft.graph.conflictBehavior is not read, so a clash always
                // gives 409 here, while Graph renames or replaces when that property asks for it.
                if (drive.Find(id, folderName) != null) return Results.Conflict(new { error = new { code = "nameAlreadyExists" } });
                return Results.Json(ItemJson(drive.Create(id, folderName, true)), statusCode: 201);
            case ("GET", "content"):
                return item == null || item.IsFolder ? Results.NotFound() : Results.Bytes(drive.Read(item), "application/octet-stream");
            case ("GET", ""):
                return Results.Json(item == null ? ItemJson(new DriveItem { Id = drive.RootId, Name = "root", IsFolder = true, Modified = DateTime.UtcNow }) : ItemJson(item));
            case ("PATCH", ""):
                if (item == null) return Results.BadRequest();
                var patch = JsonDocument.Parse(await GoogleDriveEndpoints.ReadBytes(request)).RootElement;
                // Only the name is taken from the body; a parentReference, which Graph uses to
                // move an item, is ignored.
                drive.Update(item, patch.TryGetProperty("name", out var newName) ? newName.GetString() : null, null);
                return Results.Json(ItemJson(item));
            case ("DELETE", ""):
                if (item == null) return Results.BadRequest();
                drive.Delete(item);
                return Results.NoContent();
            default:
                return Results.BadRequest(new { error = new { code = "invalidRequest", message = $"{method} {path}" } });
        }
    }

    /// <summary>The id of the folder at the names under baseId, creating missing folders as OneDrive does.</summary>
    private static string Folders(DriveStore drive, string baseId, IEnumerable<string> names)
    {
        var id = baseId;
        foreach (var name in names)
            id = (drive.Find(id, name) ?? drive.Create(id, name, true)).Id;
        return id;
    }

    private static DriveItem Put(DriveStore drive, string parentId, string name, byte[] content)
    {
        var item = drive.Find(parentId, name);
        if (item == null) return drive.Create(parentId, name, false, content);
        drive.Write(item, content);
        return item;
    }

    /// <summary>A drive item as Graph gives it: a folder has "folder", a file has "file" (never both).</summary>
    private static Dictionary<string, object> ItemJson(DriveItem item)
    {
        var json = new Dictionary<string, object>
        {
            ["id"] = item.Id, ["name"] = item.Name, ["size"] = item.Size, ["lastModifiedDateTime"] = item.Modified.ToString("o"),
        };
        // ChildCount is always 0 and a file's mimeType always application/octet-stream here,
        // whereas Graph gives the real number of children and the file's detected type.
        if (item.IsFolder) json["folder"] = new { childCount = 0 };
        else json["file"] = new { mimeType = "application/octet-stream" };
        return json;
    }
}
