namespace DrateTo.TeacherStudio.Licensing
{
    using DrateTo.CrossPlatform;
    using System.Net.Http;
    using System.Net.Http.Json;
    using System.Threading.Tasks;

    /// <summary>
    /// This service can be used to activate/deactivate licensing and check if a license is available and valid.
    /// </summary>
    public interface ITeacherStudioLicenseService
    {
        Task<TeacherStudioLicenseActivationResponse> ActivateMachine(string name, string licenseKey);

        Task<TeacherStudioLicenseActivationResponse> DeactivateMachine(string name, string licenseKey);

        /// <summary>
        /// Fetches a license from the server and stores it as the local license file.
        /// </summary>
        Task<LicenseCheckResponse> DownloadLicense(string name, string licenseKey);

        /// <summary>
        /// Reads and validates the locally stored license.
        /// </summary>
        Task<LicenseCheckResponse> CheckLicense();

        Task<TeacherStudioSubscriptionInfoResponse> GetSubscriptionInfo(string email, string licenseKey);

        Task DeleteLicense();
        /// <summary>
        /// True only when the feature flag, the setting, machine activation and a clean last
        /// license error all hold.
        /// </summary>
        bool IsStudentsPlusFeatureAvailable { get; }
        bool IsCoursesPlusFeatureAvailable { get; }
        bool IsLessonsPlusFeatureAvailable { get; }
    }
}
