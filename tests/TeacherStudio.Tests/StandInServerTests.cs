/*
 * Runs the program's cloud-drive, WebDAV and licence clients against a local StandIn server that
 * is started once for the whole test assembly. A module initializer starts the server over a fresh
 * temp folder and publishes its address through the endpoint environment variable, which the
 * program's services then read. The tests sign each drive in through OAuth, then upload and list a
 * file. They also sign in to WebDAV and create a folder, and check that licence activation is
 * refused.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Avalonia.Headless.XUnit;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Licensing;
using DrateTo.TeacherStudio.ServiceInterfaces;
using ServiceInterfaces.Cloud;
using StandInServer;
using Xunit;

namespace TeacherStudio.Tests;

/// <summary>
/// Starts the stand-in server (stubs/StandInServer) on a free loopback port over a fresh data folder
/// before any test runs, and points the program's endpoint setting at it.
/// </summary>
public static class StandInServerForTests
{
    public static StandIn Server { get; private set; }

    /// <summary>
    /// ModuleInitializer runs before other code in the assembly, so the variable is set before the
    /// first test starts the program. GetResult blocks because an initializer cannot be async.
    /// </summary>
    [ModuleInitializer]
    internal static void Start()
    {
        // A new GUID folder per run keeps drive files from earlier runs out of the listing
        // assertions.
        var data = Path.Combine(Path.GetTempPath(), "TeacherStudio.Tests", "standin-" + Guid.NewGuid().ToString("N"));
        Server = StandIn.StartAsync(data).GetAwaiter().GetResult();
        Environment.SetEnvironmentVariable(ServiceEndpoints.VariableName, Server.BaseAddress);
    }
}

public class StandInServerTests
{
    /// <summary>
    /// Each of the three drive services clears its token, signs in again, creates the sync folder,
    /// uploads a small file and finds it listed with its size. Afterwards the test checks nested
    /// folder lookup and that a refused code fails the sign-in.
    /// </summary>
    [AvaloniaFact]
    public async Task EachDriveSignsInThroughTheBrokerAndListsTheFileUploadedToItsFolder()
    {
        await TestApp.StartAsync();
        var temporary = await IoC.GetService<IStorageService>().GetFolder(StorageFolderType.Temporary);
        var file = await temporary.WriteTextAsync("standin-upload.tssync", "sync data");
        ICloudDriveService[] drives =
        [
            IoC.GetService<IGoogleDriveService>(), IoC.GetService<IGoogleDriveServicev3>(), IoC.GetService<IMicrosoftLiveService>()
        ];

        foreach (var drive in drives)
        {
            var oauth = (IOAuthService)drive;
            // Clearing the token means the non-empty check afterwards proves a new sign-in took
            // place.
            oauth.AccessToken = string.Empty;
            await IoC.GetService<IOauthLoginService>().Login(oauth, OAuthLoginCause.Sync);
            Assert.False(string.IsNullOrEmpty(oauth.AccessToken));

            var folderId = (await drive.CreateFolder("TeacherStudio/Sync")).Value.GetProperty("id").GetString();
            await drive.UploadFile("standin-upload.tssync", file, folderId);

            var files = await drive.GetFiles(folderId, ".tssync");
            // 9 is the length of the nine-character ASCII text written above, so the size reported
            // back matches what was uploaded.
            Assert.Equal(9UL, Assert.Single(files, cloudFile => cloudFile.Name == "standin-upload.tssync").Size);
        }

        // Drive v2 keeps real folders: one nested elsewhere is not taken for a top-level folder of the same name.
        var tag = Guid.NewGuid().ToString("N")[..8];
        await drives[0].CreateFolder($"Archive-{tag}/Box-{tag}");
        Assert.Null(await drives[0].GetFolder($"Box-{tag}"));

        // A code that the token endpoint refuses, e.g. an expired one, is a failed sign-in.
        var refused = IoC.GetService<IOauthLoginService>().ContinueOAuthLogin((IOAuthService)drives[0],
            new WebAuthenticationResponse { IsAuthenticated = true, ResponseType = WebAuthenticationResponseType.Code, Code = "expired" }, OAuthLoginCause.Sync);
        // The refused sign-in shows a message first; it is confirmed before the login task is
        // awaited.
        await TestApp.WaitUntil(() => IoC.GetService<IContentDialogService>().IsDialogOpen());
        IoC.GetService<IContentDialogService>().Confirm();
        await TestApp.WaitFor(refused);
        Assert.False(refused.Result);
        Assert.False(IoC.GetService<ISyncState>().IsSignedIn);
    }

    /// <summary>
    /// Signs in with the test share's credentials and creates a nested folder. The folder must
    /// exist through WebDAV and also as a directory in the share's local folder.
    /// </summary>
    [AvaloniaFact]
    public async Task WebDavSignsInAndCreatesTheSyncFolder()
    {
        await TestApp.StartAsync();
        var webDav = IoC.GetService<IWebDavService>();

        var login = await webDav.PerformWebDavLogin(WebDavShareForTests.Url, WebDavShareForTests.User, WebDavShareForTests.Password, false);
        await webDav.CreateFolder("StandInTest/Sync");

        Assert.True(login.IsSuccessfull, login.ErrorMessage);
        Assert.True(await webDav.ExistsAsync("StandInTest/Sync"));
        Assert.True(Directory.Exists(Path.Combine(WebDavShareForTests.Folder, "StandInTest", "Sync")));
    }

    [AvaloniaFact]
    public async Task TheLicenceServerRefusesActivation()
    {
        await TestApp.StartAsync();

        // The licence server answers activation with 403 Forbidden, which the service reports as
        // unsuccessful.
        var response = await IoC.GetService<ITeacherStudioLicenseService>().ActivateMachine("teacher@example.org", "KEY-1234");

        Assert.False(response.IsSuccessful);
        Assert.Equal(HttpStatusCode.Forbidden, response.ErrorCode);
    }
}
