/*
 * Talks to the remote license service over HTTP and manages a license file kept in the app's local
 * storage folder, turning outcomes into response objects. Activation, deactivation and
 * subscription lookups first check connectivity, then build a request from the caller's email and
 * key plus this device's machine id, and map the HTTP result onto a success flag and status code.
 * DownloadLicense fetches a generated license, writes the server text to the file and returns the
 * parsed copy. CheckLicense later reads that file back and runs it through integrity, machine,
 * expiry and status checks. The plus-feature properties do no network or file work and only
 * combine a feature flag with values this class reads from the settings service but never writes.
 */
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.CrossPlatform;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.Licensing
{
    public class TeacherStudioLicenseService : ITeacherStudioLicenseService
    {
        private readonly IStorageService _storageService;
        private readonly IDeviceService _deviceService;
        private readonly INetworkService _networkService;
        private readonly IPlatformService _platformService;
        private readonly IAnalyticsService _analyticsService;
        private readonly ITeacherStudioSettingsService _settingsService;
        private readonly IFeatureFlagService _featureFlagService;
        /// <summary>
        /// Name of the license file inside the local folder; DownloadLicense writes it,
        /// CheckLicense reads it and DeleteLicense removes it, so all three depend on this one
        /// value.
        /// </summary>
        private string _licenseFilename = "l";
        /// <summary>
        /// Base address of the license service, resolved through ServiceEndpoints.Map once when the
        /// instance is built; every client from GetTeacherStudioLicenseApi uses it.
        /// </summary>
        private string _baseAddress = ServiceEndpoints.Map("https://license-api.example");

        public TeacherStudioLicenseService(IStorageService storageService, IDeviceService deviceService, INetworkService networkService, IPlatformService platformService, ITeacherStudioSettingsService settingsService, IFeatureFlagService featureFlagService, IAnalyticsService analyticsService)
        {
            _storageService = storageService;
            _deviceService = deviceService;
            _networkService = networkService;
            _platformService = platformService;
            _analyticsService = analyticsService;
            _settingsService = settingsService;
            _featureFlagService = featureFlagService;
        }

        /// <summary>
        /// Builds a new HttpClient and API wrapper on every call, so no client or handler is shared
        /// between requests; the logging handler receives null as its argument.
        /// </summary>
        private ITeacherStudioLicenseApi GetTeacherStudioLicenseApi()
        {
            return new HttpTeacherStudioLicenseApi(new System.Net.Http.HttpClient(new HttpLoggingHandler(null))
            {
                BaseAddress = new Uri(_baseAddress)
            });
        }

        /// <summary>
        /// True only when the feature flag is on, the settings mark this feature and the machine as
        /// active, and the stored last license error equals None; the &amp;&amp; chain stops at the
        /// first false value.
        /// </summary>
        public bool IsStudentsPlusFeatureAvailable
        {
            get
            {
                return _featureFlagService.HasFeature(Features.StudentsPlusFeature) &&
                        _settingsService.IsStudentsPlusFeatureActive &&
                        _settingsService.MachineIsActivated &&
                        _settingsService.LastLicenseError == (int)LicenseError.None;
            }
        }

        /// <summary>
        /// Same four-part rule as the students feature, using the courses flag and setting.
        /// </summary>
        public bool IsCoursesPlusFeatureAvailable
        {
            get
            {
                return _featureFlagService.HasFeature(Features.CoursesPlusFeature) &&
                        _settingsService.IsCoursesPlusFeatureActive &&
                        _settingsService.MachineIsActivated &&
                        _settingsService.LastLicenseError == (int)LicenseError.None;
            }
        }

        /// <summary>
        /// Same four-part rule again, using the lessons flag and setting.
        /// </summary>
        public bool IsLessonsPlusFeatureAvailable
        {
            get
            {
                return _featureFlagService.HasFeature(Features.LessonsPlusFeature) &&
                        _settingsService.IsLessonsPlusFeatureActive &&
                        _settingsService.MachineIsActivated &&
                        _settingsService.LastLicenseError == (int)LicenseError.None;
            }
        }

        /// <summary>
        /// Registers this machine under the given name, sent as the email, and license key. Without
        /// network it returns RequestTimeout with the localized no-connection text and never calls
        /// the server; a non-success status is returned with the response body as message; any
        /// thrown exception becomes ServiceUnavailable with the exception message.
        /// </summary>
        public async Task<TeacherStudioLicenseActivationResponse> ActivateMachine(string name, string licenseKey)
        {
            if (_networkService.IsNetworkAvailable() == false)
            {
                return new TeacherStudioLicenseActivationResponse()
                {
                    IsSuccessful = false,
                    ErrorMessage = Resources.NoInternetConnection,
                    ErrorCode = HttpStatusCode.RequestTimeout
                };
            }

            // The request carries this device's machine id and platform name alongside the
            // caller's credentials.
            var machineRequest = new MachineRequest()
            {
                Email = name, 
                LicenseKey = licenseKey, 
                MachineId = _deviceService.GetMachineId(),
                OperatingSystem = _platformService.PlatformName
            };

            try
            {
                var response = await GetTeacherStudioLicenseApi().ActivateMachine(machineRequest);

                if (response.IsSuccessStatusCode)
                {  
                    return new TeacherStudioLicenseActivationResponse() { IsSuccessful = true };
                }
                else
                {
                    // The body of a failed response becomes the error message as-is, whatever its
                    // format.
                    var message = await response.Content.ReadAsStringAsync();

                    return new TeacherStudioLicenseActivationResponse() { IsSuccessful = false, ErrorCode = response.StatusCode, ErrorMessage = message };
                }
            }
            catch (Exception ex)
            {
                return new TeacherStudioLicenseActivationResponse()
                {
                    IsSuccessful = false,
                    ErrorMessage = ex.Message,
                    ErrorCode = HttpStatusCode.ServiceUnavailable
                };
            }
        }

        /// <summary>
        /// Mirrors ActivateMachine with the same no-network, failed-status and exception mapping,
        /// but its request carries no operating system name.
        /// </summary>
        public async Task<TeacherStudioLicenseActivationResponse> DeactivateMachine(string name, string licenseKey)
        {
            if (_networkService.IsNetworkAvailable() == false)
            {
                return new TeacherStudioLicenseActivationResponse()
                {
                    IsSuccessful = false,
                    ErrorMessage = Resources.NoInternetConnection,
                    ErrorCode = HttpStatusCode.RequestTimeout
                };
            }

            var machineRequest = new MachineRequest() { Email = name, LicenseKey = licenseKey, MachineId = _deviceService.GetMachineId() };

            try
            {
                var response = await GetTeacherStudioLicenseApi().DeactivateMachine(machineRequest);

                if (response.IsSuccessStatusCode)
                {
                    return new TeacherStudioLicenseActivationResponse() { IsSuccessful = true };
                }
                else
                {
                    var message = await response.Content.ReadAsStringAsync();
                    return new TeacherStudioLicenseActivationResponse() { IsSuccessful = false, ErrorCode = response.StatusCode, ErrorMessage = message };
                }
            }
            catch (Exception ex)
            {
                return new TeacherStudioLicenseActivationResponse()
                {
                    IsSuccessful = false,
                    ErrorMessage = ex.Message,
                    ErrorCode = HttpStatusCode.ServiceUnavailable
                };
            }
        }

        /// <summary>
        /// Asks the server to generate a license for this machine and stores it locally. Exceptions
        /// thrown by the HTTP request itself are not caught here and reach the caller.
        /// </summary>
        public async Task<LicenseCheckResponse> DownloadLicense(string email, string licenseKey)
        {
            if (_networkService.IsNetworkAvailable() == false)
            {
                return new LicenseCheckResponse() { IsSuccessful = false, Error = LicenseError.NoNetworkConnectivity };
            }

            var machineRequest = new MachineRequest() { Email = email, LicenseKey = licenseKey, MachineId = _deviceService.GetMachineId() };

            var response = await GetTeacherStudioLicenseApi().GenerateLicense(machineRequest.Email, machineRequest.LicenseKey, machineRequest.MachineId, _platformService.PlatformName);

            // Any non-success status ends at the final return as FileNotFound, whatever status
            // code the server actually sent.
            if (response.IsSuccessStatusCode)
            {
                // ensure tracking is turned on, even if it was turned off because license was missing
                _analyticsService.IsTrackingActive = true;
                
                PersonalLicense license;
                try
                {
                    string content = await response.Content.ReadAsStringAsync();     

                    // Parsing happens before the file is created, so text that fails to
                    // deserialize never replaces an existing license file.
                    license = JsonSerializer.Deserialize<PersonalLicense>(content, TeacherStudioJsonContext.Default.PersonalLicense);
                    // ReplaceExisting overwrites any earlier license file of the same name.
                    IStorageFileWrapper licenseFile = await (await _storageService.GetLocalFolder()).CreateFileAsync(_licenseFilename, CreationCollisionOption.ReplaceExisting);

                    if (String.IsNullOrEmpty(content))
                    {
                        _analyticsService.TrackEvent("Empty License downloaded");
                    }
                    // The raw response text is saved rather than a re-serialized object, so
                    // CheckLicense later validates exactly what the server sent.
                    await licenseFile.WriteTextAsync(content);
                }
                catch (System.Exception ex)
                {
                    // Only the exception type and message go to analytics; because this path
                    // returns early, the switch-off below is skipped and tracking stays on.
                    var parameters = new System.Collections.Generic.Dictionary<string, string> { { "Exception", ex.GetType().ToString() }, { "Message", ex.Message } };
                    _analyticsService.TrackEvent("Exception during license download: ", parameters);
                    // Parse, storage and write failures all map to FileCorrupt.
                    return new LicenseCheckResponse() { IsSuccessful = false, Error = LicenseError.FileCorrupt };
                }

                // stop analytics again if everything went well
                _analyticsService.IsTrackingActive = false;

                // The license is returned as parsed, without the validation key, machine id or
                // expiry checks that CheckLicense applies.
                return new LicenseCheckResponse() { IsSuccessful = true, License = license};
            }

            return new LicenseCheckResponse() { IsSuccessful = false, Error = LicenseError.FileNotFound };
        }

        /// <summary>
        /// Validates the stored license and returns the first failure found, in this order: missing
        /// file, empty file, unreadable JSON, validation key mismatch, foreign machine id, expiry,
        /// inactive status, then the error recorded inside the license.
        /// </summary>
        public async Task<LicenseCheckResponse> CheckLicense()
        {
            IStorageFolderWrapper folder = await _storageService.GetLocalFolder();

            if (await folder.FileExists(_licenseFilename) == false)
            {
                return LicenseCheckResponse.FromError(LicenseError.FileNotFound);
            }

            IStorageFileWrapper licenseFile = await folder.GetFileAsync(_licenseFilename);
            
            // A null file handle is also reported as FileNotFound.
            if (licenseFile == null)
            {
                return LicenseCheckResponse.FromError(LicenseError.FileNotFound);
            }

            // Wait shortly before accessing the license file on UWP because this might happen when we download a new license
            // and read it shortly after
			if (_platformService.IsUWP)
            {
                await System.Threading.Tasks.Task.Delay(500);
            }

            // A zero-byte file is reported as FileEmpty before any read or parse.
            if (await licenseFile.GetSizeAsync() == 0)
            {
                return LicenseCheckResponse.FromError(LicenseError.FileEmpty);
            }

            var content = await licenseFile.ReadTextAsync();

            PersonalLicense license;
            try
            {
                license = JsonSerializer.Deserialize<PersonalLicense>(content, TeacherStudioJsonContext.Default.PersonalLicense);
            }
            catch (Exception ex)
            {
                // Any parse exception is reported as FileCorrupt; its details are not passed on.
                return LicenseCheckResponse.FromError(LicenseError.FileCorrupt);
            }

            string validationKeyFromLicense = license.ValidationKey;
            // The key stored in the file is compared with one recomputed by
            // GenerateValidationKey(false), and any difference is reported as TamperedFile.
            string computedValidationKey = license.GenerateValidationKey(false);

            if (computedValidationKey != validationKeyFromLicense)
            {
                return LicenseCheckResponse.FromError(LicenseError.TamperedFile);
            }

            // A license file copied from another device fails here because its machine id differs
            // from this device's.
            if (license.MachineId != _deviceService.GetMachineId())
            {
                return LicenseCheckResponse.FromError(LicenseError.MachineIdNotMatching);
            }

            // Expiry uses UTC; a license whose ExpirationDate lies before the current UTC time is
            // Expired.
            if (DateTime.UtcNow > license.ExpirationDate)
            {
                return LicenseCheckResponse.FromError(LicenseError.Expired);
            }

            // Despite the status being cancelled/paused or anything else that's not Active/Renewed, the license might still
            // be valid until the cancellation date has passed (finished until last day e.g. trainee start date)
            if (!license.IsActive())
            {
                // A non-active license is rejected only when IsCancelledAt reports it cancelled as
                // of today's UTC date; otherwise it falls through. Unlike the earlier failures,
                // this one returns the license together with the Inactive error.
                if (license.IsCancelledAt(DateTime.UtcNow.Date))
                {
                    return LicenseCheckResponse.FromError(LicenseError.Inactive, license);
                }
            }

            // The error recorded in the license decides last: None succeeds, any other value is
            // returned as the failure, and a null value becomes Unknown through the ?? fallback.
            if (license.Error == LicenseError.None)
            {
                return new LicenseCheckResponse() { IsSuccessful = true, License = license };
            }
            else
            {
                return LicenseCheckResponse.FromError(license.Error ?? LicenseError.Unknown);
            }
        }

        /// <summary>
        /// Deletes the license file and swallows every exception, so it does not throw when no file
        /// exists and the caller cannot tell whether anything was removed.
        /// </summary>
        public async Task DeleteLicense()
        {
            IStorageFolderWrapper folder = await _storageService.GetLocalFolder();
            try
            {
                var licenseFile = await folder.GetFileAsync(_licenseFilename);
                await licenseFile.DeleteAsync();
            } catch (Exception ex)
            {
                // ignored
            }
        }

        /// <summary>
        /// Fetches subscription details for the email and key. No network gives RequestTimeout, a
        /// non-success status becomes NotFound whatever the server sent, a body that fails to parse
        /// becomes InternalServerError, and a thrown exception becomes ServiceUnavailable; only
        /// that last case fills ErrorMessage.
        /// </summary>
        public async Task<TeacherStudioSubscriptionInfoResponse> GetSubscriptionInfo(string email, string licenseKey)
        {
            if (_networkService.IsNetworkAvailable() == false)
            {
                return new TeacherStudioSubscriptionInfoResponse() { IsSuccessful = false, ErrorCode = HttpStatusCode.RequestTimeout };
            }

            try
            {
                var response = await GetTeacherStudioLicenseApi().GetSubscriptionInfo(email, licenseKey);

                if (response.IsSuccessStatusCode)
                {
                    SubscriptionInfo serverSubscriptionInfo;
                    try
                    {
                        // The inner try separates a bad body from a failed request, so parse
                        // errors get their own status code instead of ServiceUnavailable.
                        serverSubscriptionInfo = JsonSerializer.Deserialize<SubscriptionInfo>(await response.Content.ReadAsStringAsync(), TeacherStudioJsonContext.Default.SubscriptionInfo);
                    }
                    catch (Exception ex)
                    {
                        return new TeacherStudioSubscriptionInfoResponse()
                        {
                            IsSuccessful = false,
                            ErrorCode = HttpStatusCode.InternalServerError
                        };
                    }

                    return new TeacherStudioSubscriptionInfoResponse() { IsSuccessful = true, SubscriptionInfo = serverSubscriptionInfo };
                }
                else
                {
                    return new TeacherStudioSubscriptionInfoResponse()
                    {
                        IsSuccessful = false,
                        ErrorCode = HttpStatusCode.NotFound
                    };
                }
            }
            catch (Exception ex)
            {
                return new TeacherStudioSubscriptionInfoResponse()
                {
                    IsSuccessful = false,
                    ErrorCode = HttpStatusCode.ServiceUnavailable,
                    ErrorMessage = ex.Message
                };
            }
        }
    }
}
