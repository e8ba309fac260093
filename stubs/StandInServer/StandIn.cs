// Stand-in for the outside servers the program calls. The program's endpoint setting turns an address
// https://HOST/PATH into BASE/HOST/PATH, so each outside host is a path prefix here:
// accounts.google.com, www.googleapis.com, login.microsoftonline.com, login.live.com, graph.microsoft.com,
// license-api.example. (WebDAV is served by rclone, see README.) Everything lives in the data folder given at start.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace StandInServer;

public sealed class StandIn : IAsyncDisposable
{
    private StandIn(WebApplication app, string baseAddress, string dataFolder)
    {
        App = app;
        BaseAddress = baseAddress;
        DataFolder = dataFolder;
    }

    public WebApplication App { get; }

    /// <summary>http://127.0.0.1:PORT, the value for the program's endpoint setting.</summary>
    public string BaseAddress { get; }

    public string DataFolder { get; }

    /// <summary>Starts the server on 127.0.0.1 (port 0 picks a free port) over the data folder.</summary>
    public static async Task<StandIn> StartAsync(string dataFolder, int port = 0)
    {
        Directory.CreateDirectory(dataFolder);
        var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ApplicationName = typeof(StandIn).Assembly.GetName().Name });
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(options => options.Listen(System.Net.IPAddress.Loopback, port));
        var app = builder.Build();

        var tokens = new OAuthTokens(dataFolder);
        OAuthEndpoints.Map(app, tokens);
        GoogleDriveEndpoints.Map(app, tokens, new DriveStore(Path.Combine(dataFolder, "googledrive-v2"), "root"),
            new DriveStore(Path.Combine(dataFolder, "googledrive-v3"), "appDataFolder"));
        GoogleCalendarEndpoints.Map(app, tokens, new CalendarFolder(Path.Combine(dataFolder, "calendars", "google")));
        GraphEndpoints.Map(app, tokens, new DriveStore(Path.Combine(dataFolder, "onedrive"), "root"),
            new CalendarFolder(Path.Combine(dataFolder, "calendars", "microsoft")),
            new OneNoteFolder(Path.Combine(dataFolder, "onenote")));
        LicenceEndpoints.Map(app);

        await app.StartAsync();
        var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First();
        return new StandIn(app, address.TrimEnd('/'), dataFolder);
    }

    public async ValueTask DisposeAsync()
    {
        await App.StopAsync();
        await App.DisposeAsync();
    }
}
