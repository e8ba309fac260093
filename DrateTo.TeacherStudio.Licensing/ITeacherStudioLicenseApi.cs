/*
 * Describes the remote license calls the service makes: activating and deactivating a machine,
 * fetching subscription details and generating a license. Each call returns the raw HTTP response
 * for the caller to inspect.
 */
namespace DrateTo.TeacherStudio.Licensing
{
    using System.Threading.Tasks;
    using DrateTo.CrossPlatform;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Text.Json;
	using System.Security.Cryptography;

    public interface ITeacherStudioLicenseApi
    {
        Task<HttpResponseMessage> ActivateMachine(MachineRequest machineRequest);
        Task<HttpResponseMessage> DeactivateMachine(MachineRequest machineRequest);
        Task<HttpResponseMessage> GetSubscriptionInfo(string email, string licenseKey);
        Task<HttpResponseMessage> GenerateLicense(string name, string licenseKey, string machineId, string os);
    }
}
