// Stand-in for a WebDAV share (the program's WebDAV sync, through the WebDav.Client stand-in): /webdav/...
// maps onto the data folder's webdav/ folder with OPTIONS, PROPFIND (depth 0 or 1, getlastmodified), MKCOL,
// PUT, GET and DELETE. Any user name and password are taken, but a request without them gets the Basic
// challenge, as a real share does.
using System.Globalization;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace StandInServer;

public static class WebDavEndpoints
{
    public static void Map(WebApplication app, string root)
    {
        Directory.CreateDirectory(root);
        app.MapMethods("/webdav/{**path}", new[] { "OPTIONS", "PROPFIND", "MKCOL", "PUT", "GET", "DELETE" }, async (HttpContext context, string path) =>
        {
            var request = context.Request;
            if (!request.Headers.Authorization.ToString().StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                context.Response.Headers.WWWAuthenticate = "Basic realm=\"stand-in\"";
                return Results.StatusCode(StatusCodes.Status401Unauthorized);
            }

            var relative = (path ?? string.Empty).Trim('/');
            if (relative.Split('/').Any(part => part is "." or ".."))
                return Results.BadRequest();
            var full = Path.Combine(root, relative.Replace('/', Path.DirectorySeparatorChar));

            switch (request.Method)
            {
                case "OPTIONS":
                    context.Response.Headers["DAV"] = "1";
                    context.Response.Headers.Allow = "OPTIONS, PROPFIND, MKCOL, PUT, GET, DELETE";
                    return Results.Ok();
                case "PROPFIND":
                    if (!Directory.Exists(full) && !File.Exists(full)) return Results.NotFound();
                    var entries = new List<string> { full };
                    if (Directory.Exists(full) && request.Headers["Depth"] != "0")
                        entries.AddRange(Directory.GetFileSystemEntries(full).OrderBy(entry => entry));
                    var xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><D:multistatus xmlns:D=\"DAV:\">");
                    foreach (var entry in entries)
                    {
                        var isFolder = Directory.Exists(entry);
                        var href = "/webdav/" + string.Join('/', Path.GetRelativePath(root, entry).Split(Path.DirectorySeparatorChar)
                            .Where(part => part != ".").Select(Uri.EscapeDataString)) + (isFolder ? "/" : string.Empty);
                        var modified = (isFolder ? Directory.GetLastWriteTimeUtc(entry) : File.GetLastWriteTimeUtc(entry)).ToString("R", CultureInfo.InvariantCulture);
                        xml.Append($"<D:response><D:href>{href.Replace("//", "/")}</D:href><D:propstat><D:prop><D:getlastmodified>{modified}</D:getlastmodified>")
                           .Append(isFolder ? "<D:resourcetype><D:collection/></D:resourcetype>" : $"<D:resourcetype/><D:getcontentlength>{new FileInfo(entry).Length}</D:getcontentlength>")
                           .Append("</D:prop><D:status>HTTP/1.1 200 OK</D:status></D:propstat></D:response>");
                    }
                    xml.Append("</D:multistatus>");
                    return Results.Text(xml.ToString(), "application/xml", Encoding.UTF8, StatusCodes.Status207MultiStatus);
                case "MKCOL":
                    if (Directory.Exists(full) || File.Exists(full)) return Results.StatusCode(StatusCodes.Status405MethodNotAllowed);
                    if (!Directory.Exists(Path.GetDirectoryName(full))) return Results.Conflict();
                    Directory.CreateDirectory(full);
                    return Results.StatusCode(StatusCodes.Status201Created);
                case "PUT":
                    if (!Directory.Exists(Path.GetDirectoryName(full))) return Results.Conflict();
                    var existed = File.Exists(full);
                    await using (var file = File.Create(full))
                        await request.Body.CopyToAsync(file);
                    return Results.StatusCode(existed ? StatusCodes.Status204NoContent : StatusCodes.Status201Created);
                case "GET":
                    return File.Exists(full) ? Results.Bytes(await File.ReadAllBytesAsync(full), "application/octet-stream") : Results.NotFound();
                case "DELETE":
                    if (File.Exists(full)) File.Delete(full);
                    else if (Directory.Exists(full)) Directory.Delete(full, true);
                    else return Results.NotFound();
                    return Results.NoContent();
                default:
                    return Results.StatusCode(StatusCodes.Status405MethodNotAllowed);
            }
        });
    }
}
