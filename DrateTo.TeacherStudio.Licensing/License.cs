/*
 * Defines the shared licensing values: a fixed suffix string, the kind and state of a license, and
 * the error codes that license checks and downloads report.
 */
namespace DrateTo.TeacherStudio.Licensing
{
    public static class LicensingConstants
    {
        public const string ValidationSuffix = "VALIDATION_SUFFIX_PLACEHOLDER";
    }

    // this API must match the Azure license service

    public enum LicenseKind
    {
        Personal = 0,
        Trainee = 1,
        School = 2
    }

    /// <summary>
    /// Members without explicit values follow the language's default numbering, so Active is 1,
    /// Paused 2 and Deleted 3.
    /// </summary>
    public enum LicenseState
    {
        Unknown = 0,
        Active,
        Paused,
        Deleted
    }

    /// <summary>
    /// The last error is stored as an int and compared against (int)LicenseError.None, so
    /// reordering these members would change what already stored numbers mean.
    /// </summary>
    public enum LicenseError
    {
        None = 0,
        NoNetworkConnectivity,
        FileCorrupt,
        FileNotFound,
        FileEmpty,
        TamperedFile,
        MachineIdNotMatching,
        Expired,
        NoFastSpringCredentials,
        Unknown,
        QueryFaulty,
        OrderNotFound,
        CustomerNameNotMatching,
        InternalServerError,
        EmptySubscriptionId,
        SubscriptionNotOk,
        SubscriptionNotValid,
        SubscriptionDeserializationError,
        NoActivations,
        NoMachineActivation,
        LicenseGenerationFailed,
        Inactive
    }
}
