// Stand-in for the Plugin.InAppBilling package (app-store in-app purchases). There is no app store on the
// desktop: the default billing never connects, finds no purchase and completes none, so every licence check
// stays unpaid. Only a test may change that, by setting CrossInAppBilling.TestOverride to its own IInAppBilling.
namespace Plugin.InAppBilling;

public enum ItemType
{
    InAppPurchase,
}

public enum PurchaseState
{
    /// <summary>Default for a purchase whose state was never set; never counts as paid.</summary>
    Unknown,
    Purchased,
    Deferred,
}

public enum PurchaseError
{
    AppStoreUnavailable,
    BillingUnavailable,
    PaymentInvalid,
    PaymentNotAllowed,
}

public class InAppBillingPurchase
{
    public string ProductId { get; set; }
    public string TransactionIdentifier { get; set; }
    public PurchaseState State { get; set; }
}

public class InAppBillingPurchaseException : Exception
{
    public InAppBillingPurchaseException(PurchaseError error, string message = null)
        : base(message ?? "In-app purchase failed: " + error)
    {
        PurchaseError = error;
    }

    public PurchaseError PurchaseError { get; }
}

public interface IInAppBilling
{
    Task<bool> ConnectAsync();
    Task DisconnectAsync();
    Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);
    Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType);
    Task<IEnumerable<(string Id, bool Success)>> FinalizePurchaseAsync(string transactionIdentifier);
}

public static class CrossInAppBilling
{
    private static readonly IInAppBilling NoStore = new NoStoreBilling();

    /// <summary>For tests only: a billing to use instead of the unpaid desktop one; null restores it.</summary>
    public static IInAppBilling TestOverride { get; set; }

    public static IInAppBilling Current => TestOverride ?? NoStore;

    /// <summary>The desktop has no app store: nothing connects, nothing is owned, nothing can be bought.</summary>
    private sealed class NoStoreBilling : IInAppBilling
    {
        public Task<bool> ConnectAsync() => Task.FromResult(false);

        public Task DisconnectAsync() => Task.CompletedTask;

        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
            => Task.FromResult(Enumerable.Empty<InAppBillingPurchase>());

        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType)
            => Task.FromException<InAppBillingPurchase>(
                new InAppBillingPurchaseException(PurchaseError.BillingUnavailable, "No app store is available on this desktop."));

        public Task<IEnumerable<(string Id, bool Success)>> FinalizePurchaseAsync(string transactionIdentifier)
            => Task.FromResult<IEnumerable<(string Id, bool Success)>>(new[] { (transactionIdentifier, false) });
    }
}
