/*
 * States a license check can report: purchased, not purchased, or pending.
 */
namespace DrateTo.ServiceInterfaces
{
    public enum LicenseResponse
    {
        Purchased,
        NotPurchased,
        Pending
    }
}
