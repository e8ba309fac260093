/*
 * License calls keyed by a feature string: a purchase returns a LicenseResponse, while HasLicense
 * and RestoreLicense return bool.
 */
using DrateTo.ServiceInterfaces;

using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.ServiceInterfaces
{
    public interface ITeacherAppLicenseService
    {
        Task<LicenseResponse> RequestProductPurchaseAsync(string feature);
        Task<bool> HasLicense(string feature);
        Task<bool> RestoreLicense(string feature);
    }
}
