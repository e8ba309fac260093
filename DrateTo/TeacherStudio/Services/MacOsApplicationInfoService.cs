/*
 * Reports app identity on macOS from the main bundle's Info.plist and a device-name helper. The
 * dispatcher passed in is only stored, GetAssemblyVersion always throws NotSupportedException, and
 * IsBeta and GetWidth are plain settable properties.
 */
using System;
using System.Reflection;
using DrateTo.ServiceInterfaces;
using Foundation;

namespace TeacherStudio.Services
{
    public class MacOsApplicationInfoService : IApplicationInfoService
    {
        private IDispatcherService _dispatcherService;

        public MacOsApplicationInfoService(IDispatcherService dispatcherService)
        {
            _dispatcherService = dispatcherService;
        }
        public string GetApplicationVersion()
        {
            // CFBundleShortVersionString holds the user-facing version such as 1.2.3, not the
            // build number.
            return NSBundle.MainBundle.InfoDictionary["CFBundleShortVersionString"].ToString();
        }

        public string GetAssemblyVersion(Assembly assembly)
        {
            throw new NotSupportedException();
        }

        public string GetDeviceName()
        {
            return MacOsDeviceNameRetriever.Name;
        }

        public string GetAppName()
        {
            return NSBundle.MainBundle.InfoDictionary["CFBundleDisplayName"].ToString();
        }

        public bool IsBeta { get; set; }
        public Func<double> GetWidth { get; set; }
    }
}
