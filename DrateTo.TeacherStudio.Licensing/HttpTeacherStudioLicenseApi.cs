/*
 * Sends licensing calls over a supplied HttpClient through a SimpleApiClient wrapper. Machine
 * activation and deactivation post a MachineRequest serialized as JSON, while subscription lookup
 * and license generation send GET requests with their arguments as escaped query parameters. Each
 * method hands back the response task as is, without checking its status, so callers must read the
 * status and body themselves.
 */
using System.Text.Json;
using DrateTo.CrossPlatform.Services;

namespace DrateTo.TeacherStudio.Licensing;

public class HttpTeacherStudioLicenseApi : ITeacherStudioLicenseApi
{
    private readonly SimpleApiClient _client;

    public HttpTeacherStudioLicenseApi(HttpClient client)
    {
        if (client is null)
            throw new ArgumentNullException(nameof(client));

        _client = new SimpleApiClient(client);
    }

    public Task<HttpResponseMessage> ActivateMachine(MachineRequest machineRequest)
    {
        // Serialization uses the MachineRequest type info from TeacherStudioJsonContext, so
        // property names and options follow that context.
        var json = JsonSerializer.Serialize(machineRequest, TeacherStudioJsonContext.Default.MachineRequest);

        return _client.PostJsonAsync("api/ActivateMachine?code=ACTIVATE_MACHINE_FUNCTION_KEY", json);
    }

    public Task<HttpResponseMessage> DeactivateMachine(MachineRequest machineRequest)
    {
        var json = JsonSerializer.Serialize(machineRequest, TeacherStudioJsonContext.Default.MachineRequest);

        return _client.PostJsonAsync("api/DeactivateMachine?code=DEACTIVATE_MACHINE_FUNCTION_KEY", json);
    }

    public Task<HttpResponseMessage> GetSubscriptionInfo(string email, string licenseKey)
    {
        var encodedEmail = Uri.EscapeDataString(email ?? string.Empty);
        var encodedLicenceKey = Uri.EscapeDataString(licenseKey ?? string.Empty);

        var url = $"/api/GetSubscriptionInfo?code=GET_SUBSCRIPTION_INFO_FUNCTION_KEY" +
                  $"&Email={encodedEmail}" +
                  $"&LicenseKey={encodedLicenceKey}";

        return _client.GetAsync(url);
    }

    public Task<HttpResponseMessage> GenerateLicense(string name, string licenseKey, string machineId, string os)
    {
        // Each value is escaped separately, so an ampersand in a name cannot start a new query
        // parameter.
        var encodedName = Uri.EscapeDataString(name ?? string.Empty);
        var encodedLicenceKey = Uri.EscapeDataString(licenseKey ?? string.Empty);
        var encodedMachineId = Uri.EscapeDataString(machineId ?? string.Empty);
        var encodedOs = Uri.EscapeDataString(os ?? string.Empty);

        var url = $"/api/GenerateLicense" +
                  $"?code=GENERATE_LICENSE_FUNCTION_KEY" +
                  $"&name={encodedName}" +
                  $"&LicenseKey={encodedLicenceKey}" +
                  $"&MachineId={encodedMachineId}" +
                  $"&OperatingSystem={encodedOs}";

        return _client.GetAsync(url);
    }
}
