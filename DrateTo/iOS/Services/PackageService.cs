/*
 * Exposes the app's bundle identifier from the main bundle as the package family name.
 */
using DrateTo.ServiceInterfaces;
using Foundation;

namespace DrateTo.iOS.Services
{
    public class PackageService : IPackageService
    {
        public string FamilyName { get => NSBundle.MainBundle.BundleIdentifier; }
    }
}
