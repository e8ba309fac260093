/*
 * Names three network reachability states: none, carrier data, or WiFi.
 */
namespace DrateTo.iOS.Services
{
    internal enum NetworkStatus
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaWiFiNetwork
    }
}
