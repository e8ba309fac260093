/*
 * Checks and buys in-app purchases through the Plugin.InAppBilling store connection, and reports
 * the results to the user and to analytics. HasLicense and RequestProductPurchaseAsync each
 * connect on demand, then query or buy, then disconnect in a finally block. They share the
 * _isConnected flag, so a connection already recorded as open is not opened again. Billing
 * exceptions become message boxes through HandleInAppBillingPurchaseException, and other
 * exceptions show their raw message. Both error paths return a negative result instead of
 * rethrowing.
 */
using System;
using System.Linq;
using Microsoft.Extensions.Logging;
using DrateTo.ServiceInterfaces;
using Plugin.InAppBilling;
using System.Threading.Tasks;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.XamarinForms.Services;

public class LicenseService : ILicenseService
{
    protected IMessageBoxService MessageBoxService => _messageBoxService;
    protected ITeacherStudioSettingsService SettingsService => _settingsService;

    private IMessageBoxService _messageBoxService;
    private IDispatcherService _dispatcherService;
    /// <summary>
    /// Records whether the store connection is open. ConnectAsync sets it and DisconnectAsync is
    /// followed by clearing it. It stays true when HasLicense skips disconnecting for a deferred
    /// purchase.
    /// </summary>
    private bool _isConnected;    
    private readonly IAnalyticsService _analyticsService;
    private readonly ITeacherStudioSettingsService _settingsService;

    public LicenseService(IMessageBoxService messageBoxService, ITeacherStudioSettingsService settingsService, IAnalyticsService analyticsService)
    {
        _messageBoxService = messageBoxService;
        _settingsService = settingsService;
        _analyticsService = analyticsService;
    }

    /// <summary>
    /// Hook awaited by HasLicense after the pending-purchase message is shown. The base version
    /// completes without action, and a derived class can override it to process deferred purchases.
    /// </summary>
    protected virtual async Task HandlePendingPurchases()
    {

    }

    /// <summary>
    /// Returns true only when no purchase is deferred and some purchase's ProductId equals feature,
    /// whatever that purchase's state. The deferred check runs first, so purchases {A: Purchased,
    /// B: Deferred} with feature A return false.
    /// </summary>
    public async Task<bool> HasLicense(string feature)
    {        
        _analyticsService.TrackEvent($"HasLicense - Feature: " + feature);
        // This is cleared only on the deferred path. There the finally block keeps the connection
        // open; in every other outcome, exceptions included, it disconnects.
        var mIsConnected = true;

        try
        {
            var connected = CrossInAppBilling.Current;
            // The || short-circuits, so ConnectAsync runs only when no connection is recorded. If
            // it returns false the method returns false, and the finally block still disconnects.
            _isConnected = _isConnected || await connected.ConnectAsync();
            _analyticsService.TrackEvent($"HasLicense - Connected: {_isConnected}");

            if (!_isConnected)
                return false;

            var purchases = await connected.GetPurchasesAsync(ItemType.InAppPurchase);
            _analyticsService.TrackEvent("HasLicense - Purchased: " + string.Join(",", purchases.Select(p => p.ProductId)));
            _analyticsService.TrackEvent("HasLicense - Status: " + string.Join(",", purchases.Select(p => p.State)));


            if (purchases?.Any(p => p.State == PurchaseState.Deferred) == true)
            {
                await _messageBoxService.ShowAsync(Resources.PuchasePendingMessage, Resources.PuchasePendingTitle);
                await HandlePendingPurchases();
                mIsConnected = false;
                _analyticsService.TrackEvent($"HasLicense - Return: {false}");
                return false;
            }

            if (purchases?.Any(p => p.ProductId == feature) == true)
            {
                _analyticsService.TrackEvent($"HasLicense - Return: {true}");
                return true;
            }

            _analyticsService.TrackEvent($"HasLicense - Return: {false}");
            return false;
        }
        catch (InAppBillingPurchaseException purchaseEx)
        {
            await HandleInAppBillingPurchaseException(purchaseEx);
            return false;
        }
        catch (Exception ex)
        {
            // Any other failure, such as a connect error, shows its raw message and reports no
            // license.
            await _messageBoxService.ShowAsync(ex.Message, "Purchase-Connect-Error");
            return false;
        }
        finally
        {
            if (mIsConnected)
            {
                await CrossInAppBilling.Current.DisconnectAsync();
                _isConnected = false;
            }
        }
    }

    /// <summary>
    /// Maps four PurchaseError values to user-facing text. Any other value leaves the text empty,
    /// so no message box appears for it.
    /// </summary>
    private async Task HandleInAppBillingPurchaseException(InAppBillingPurchaseException purchaseEx)
    {
        string purchaseError = string.Empty;
        switch (purchaseEx.PurchaseError)
        {
            case Plugin.InAppBilling.PurchaseError.AppStoreUnavailable:
                purchaseError = "Currently the app store seems to be unavailable. Try again later.";
                break;
            case Plugin.InAppBilling.PurchaseError.BillingUnavailable:
                purchaseError = "Billing seems to be unavailable, please try again later.";
                break;
            case Plugin.InAppBilling.PurchaseError.PaymentInvalid:
                purchaseError = "Payment seems to be invalid, please try again.";
                break;
            case Plugin.InAppBilling.PurchaseError.PaymentNotAllowed:
                purchaseError = "Payment does not seem to be enabled/allowed, please try again.";
                break;
        }

        if (!string.IsNullOrEmpty(purchaseError))
        {
            await _messageBoxService.ShowAsync(purchaseError, "Purchase-Error");
        }
    }

    /// <summary>
    /// Buys feature and then finalizes it. The result is Purchased only when FinalizePurchaseAsync
    /// returns an entry with the same transaction id and a true flag, and Pending for a deferred
    /// purchase. Everything else is NotPurchased, including a null purchase or a finalization
    /// without a matching true entry.
    /// </summary>
    public async Task<LicenseResponse> RequestProductPurchaseAsync(string feature)
    {
        // This stays true, so the finally block disconnects after every call, including one that
        // returns Pending.
        var connected = true;
        try
        {                 
            var inAppBilling = CrossInAppBilling.Current;
            _isConnected = _isConnected || await inAppBilling.ConnectAsync();

            if (!_isConnected)
                return LicenseResponse.NotPurchased;
            
            var purchase = await inAppBilling.PurchaseAsync(feature, ItemType.InAppPurchase);                                

            if(purchase == default)
                return LicenseResponse.NotPurchased;

            if (purchase.State == PurchaseState.Purchased)
            {
                var consumedItem = await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.TransactionIdentifier);
                // Item1 is matched against this purchase's transaction id and Item2 must be true.
                // Entries for other transactions do not count.
                if (consumedItem.Any(c => c.Item1 == purchase.TransactionIdentifier && c.Item2))
                    return LicenseResponse.Purchased;                
            }
            else if(purchase.State == PurchaseState.Deferred)
            {
                return LicenseResponse.Pending;
            }

            return LicenseResponse.NotPurchased;
        }
        catch (InAppBillingPurchaseException purchaseEx)
        {
            await HandleInAppBillingPurchaseException(purchaseEx);
            return LicenseResponse.NotPurchased;            
        }
        catch (Exception ex)
        {
            await _messageBoxService.ShowAsync(ex.Message, "Purchase-Connect-Error");
            return LicenseResponse.NotPurchased;
        }
        finally
        {
            if (connected)
            {
                await CrossInAppBilling.Current.DisconnectAsync();
                _isConnected = false;
            }
        }
    }
}
