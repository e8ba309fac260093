/*
 * Reports network state on iOS through SystemConfiguration reachability. Only availability is
 * actually probed; metered is always false and Wi-Fi is always true. Reachability lazily creates
 * one shared probe for the default route and schedules change notifications on the current run
 * loop. It then reads the probe's flags on each query.
 */
using System;
using System.Net;
using CoreFoundation;
using DrateTo.ServiceInterfaces;
using SystemConfiguration;

namespace DrateTo.iOS.Services
{
    public class iOSNetworkService : INetworkService
    {
        public bool IsMeteredConnection()
        {
            return false;
        }

        public bool IsNetworkAvailable()
        {
            return Reachability.IsNetworkAvailable();
        }

        public bool IsWifiConnection()
        {
            return true;
        }

    }

    internal static class Reachability
    {
        /// <summary>
        /// Created on the first IsNetworkAvailable call and then reused for the rest of the
        /// process.
        /// </summary>
        private static NetworkReachability _defaultRouteReachability;
        /// <summary>
        /// Raised by OnChange on each flag change, with a null sender and empty args.
        /// </summary>
        public static event EventHandler ReachabilityChanged;

        public static bool IsNetworkAvailable()
        {
            if (_defaultRouteReachability == null)
            {
                //IPAddress.Any = 0 -> https://github.com/xamarin/xamarin-macios/blob/main/src/SystemConfiguration/NetworkReachability.cs
                _defaultRouteReachability = new NetworkReachability(new IPAddress(0));
                _defaultRouteReachability.SetNotification(OnChange);
                // Notifications are delivered on the run loop of the thread that made the first
                // call, and only while that loop runs.
                _defaultRouteReachability.Schedule(CFRunLoop.Current, CFRunLoop.ModeDefault);
            }
            NetworkReachabilityFlags flags;
            // If the flags cannot be read, the network is reported as unavailable.
            var defaultNetworkAvailable = _defaultRouteReachability.TryGetFlags(out flags) && IsReachableWithoutRequiringConnection(flags);
            return defaultNetworkAvailable;
        }

        private static bool IsReachableWithoutRequiringConnection(NetworkReachabilityFlags flags)
        {
            // Is it reachable with the current network configuration?
            var isReachable = (flags & NetworkReachabilityFlags.Reachable) != 0;
            // Does the current configuration require a connection to reach it?
            var noConnectionRequired = (flags & NetworkReachabilityFlags.ConnectionRequired) == 0;

            // Since the network stack will automatically try to get the WAN up, 
            // probe that
            if ((flags & NetworkReachabilityFlags.IsWWAN) != 0)
            {
                // For example, Reachable plus ConnectionRequired plus IsWWAN gives true, while
                // Reachable plus ConnectionRequired alone gives false.
                noConnectionRequired = true;
            }

            return isReachable && noConnectionRequired;
        }

        private static void OnChange(NetworkReachabilityFlags flags)
        {
            ReachabilityChanged?.Invoke(null, EventArgs.Empty);
        }
    }
}
