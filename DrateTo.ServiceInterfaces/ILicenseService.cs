using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Licences bought in the app store.
    /// </summary>
    public interface ILicenseService
    {
        Task<bool> HasLicense(string feature);
        Task<LicenseResponse> RequestProductPurchaseAsync(string feature);
    }
}
