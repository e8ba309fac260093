/*
 * Sends the user to the App Store page where they can write a review of this app, through the
 * launcher service.
 */
using System;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.iOS.Services;

public class iOsStoreAppService : IStoreAppService
{
    private readonly ILauncherService _launcherService;
    private readonly IPackageService _packageService;
    private readonly IContentDialogService _contentDialogService;

    public iOsStoreAppService(ILauncherService launcherService, IPackageService packageService,
        IContentDialogService contentDialogService)
    {
        _launcherService = launcherService;
        _packageService = packageService;
        _contentDialogService = contentDialogService;
    }

    public async Task LaunchReviewPage()
    {
        var appId = "YOUR_APP_STORE_ID";
        // The itms-apps scheme opens the store app directly, and action=write-review jumps to the
        // review sheet for the numeric id in the URL.
        await _launcherService.LaunchUriAsync(new Uri($"itms-apps://itunes.apple.com/app/id{appId}?action=write-review"));
    }
}
