/*
 * Decides whether the unlimited-courses license is active by combining a cached settings flag with
 * store checks through ILicenseService. When the flag is set, HasLicense trusts it outright on
 * Apple and rechecks it online elsewhere. Offline, it accepts the flag for five days after
 * LastLicenseCheck. Without the flag, iOS returns false and other platforms query the store.
 * UpdateLicense writes each store result and the check time back to settings.
 */
using System;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.XamarinForms.Services;

public class TeacherAppLicenseService : ITeacherAppLicenseService
{
    private readonly ILicenseService _licenseService;
    private readonly ITeacherStudioSettingsService _settingsService;
    private readonly INetworkService _networkService;
    private readonly IPlatformService _platformService;
    private readonly IAnalyticsService _analyticsService;

    public TeacherAppLicenseService(ILicenseService licenseService, ITeacherStudioSettingsService settingsService, 
                                    INetworkService networkService, IPlatformService platformService, 
                                    IAnalyticsService analyticsService)
    {
        _licenseService = licenseService;
        _settingsService = settingsService;
        _networkService = networkService;
        _platformService = platformService;
        _analyticsService = analyticsService;
    }

    public async Task<LicenseResponse> RequestProductPurchaseAsync(string feature)
    {
        var purchase = await _licenseService.RequestProductPurchaseAsync(feature);
        if (purchase == LicenseResponse.Purchased)
        {
            // Only the flag is set here and LastLicenseCheck keeps its earlier value. The offline
            // five-day window therefore counts from the last UpdateLicense call.
            _settingsService.LicenseUnlimitedCoursesActive = true;
        }

        return purchase;
    }

    public async Task<bool> HasLicense(string feature)
    {
        if (_settingsService.LicenseUnlimitedCoursesActive)
        {
            if (_platformService.IsApple)
                return true;

            if (_networkService.IsNetworkAvailable())
            {
                return await UpdateLicense(feature);
            }
            
            // offline additional checks!
            // basic check if last license check is below 5 days ago, we assume still active
            if (_settingsService.LastLicenseCheck.AddDays(5) <= DateTime.Now)
                return false;

            return true;
        }

        // Without the cached flag, iOS reports no license and does not contact the store.
        // RestoreLicense still queries it there through UpdateLicense.
        if (_platformService.IsiOs)
            return false;

        return await UpdateLicense(feature);    
    }

    public async Task<bool> RestoreLicense(string feature)
    {        
        return await UpdateLicense(feature);
    }

    private async Task<bool> UpdateLicense(string feature)
    { 
        // On macOS this returns false without querying the store or changing the cached flag and
        // check time.
        if (_platformService.IsMacOs)
            return false;

        _analyticsService.TrackEvent("UpdateLicense - Feature: " + feature);
        var isActive = await _licenseService.HasLicense(feature);

        // The cached flag follows each store answer, so a false result clears a previously active
        // license.
        _settingsService.LicenseUnlimitedCoursesActive = isActive;
        _settingsService.LastLicenseCheck = DateTime.Now;
        _analyticsService.TrackEvent($"isActive = {isActive}");
        return isActive;
    }
}
