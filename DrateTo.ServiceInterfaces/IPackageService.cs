/*
 * Exposes a single read-only package family name string.
 */
namespace DrateTo.ServiceInterfaces
{
    public interface IPackageService
    {
        string FamilyName { get; }
    }
}
