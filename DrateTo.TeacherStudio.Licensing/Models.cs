/*
 * Holds the request and response shapes of the licensing calls and the PersonalLicense record with
 * its state checks and validation key. Requests report IsValid only when their required strings
 * are non-empty, and MachineRequest adds MachineId to that check. GenerateValidationKey joins the
 * license fields into one string and hashes it with HashHelper, so changing any of those fields
 * changes the key.
 */
using System.Globalization;

namespace DrateTo.TeacherStudio.Licensing;

public class LicenseRequest
{
    /// <summary>
    /// The null! initializers only silence nullable warnings; these values stay null until set.
    /// </summary>
    public string Email { get; set; } = null!;
    public string LicenseKey { get; set; } = null!;
    public string OperatingSystem { get; set; } = null!;

    /// <summary>
    /// OperatingSystem is not checked, so a request with only Email and LicenseKey passes.
    /// </summary>
    public virtual bool IsValid()
    {
        return !string.IsNullOrEmpty(Email)
               && !string.IsNullOrEmpty(LicenseKey);
    }
}

public class MachineRequest : LicenseRequest
{
    public string MachineId { get; set; } = null!;
    /// <summary>
    /// Repeats the base checks rather than calling base.IsValid, so a change to the base rule must
    /// be made here too.
    /// </summary>
    public override bool IsValid() 
    {
        return !string.IsNullOrEmpty(Email)
            && !string.IsNullOrEmpty(LicenseKey)
            && !string.IsNullOrEmpty(MachineId);
    }
}

public class SubscriptionInfo
{
    public string CancelUrl { get; set; } = null!;
    public string UpdateUrl { get; set; } = null!;
    public string NextBillDate { get; set; } = null!;
    public string CancellationEffectiveDate { get; set; } = null!;
}

public class SubscriptionInfoRequest
{
    public string Email { get; set; } = null!;
    public string LicenseKey { get; set; } = null!;
}

public class LicenseCheckResponse
{
    public bool IsSuccessful { get; set; }
    public LicenseError? Error { get; set; }
    public PersonalLicense? License { get; set; }
    
    /// <summary>
    /// Builds a failed response, and the license may be attached so callers can still read its
    /// details.
    /// </summary>
    public static LicenseCheckResponse FromError(LicenseError error, PersonalLicense? license = null)
    {
        return new LicenseCheckResponse { IsSuccessful = false, Error = error, License = license };
    }
}

/// <summary>
/// Represents a license with license information and information about the validity of the license.
/// </summary>
public class PersonalLicense
{
    public string CustomerName { get; set; } = null!;
    public string LicenseKey { get; set; } = null!;
    public DateTime ExpirationDate { get; set; }
    public LicenseKind Kind { get; set; }
    public LicenseState State { get; set; }
    public string ValidationKey { get; set; } = null!;
    public string MachineId { get; set; } = null!;
    public LicenseError? Error { get; set; }
    public string ErrorDescription { get; set; } = null!;
    public string NextBillDate { get; set; } = null!;
    public string CancellationDate { get; set; } = null!;

    public bool IsActive()
    {
        return State == LicenseState.Active;
    }

    public bool IsCancelled()
    {
        return State == LicenseState.Deleted;
    }

    /// <summary>
    /// True only for a deleted license when the given time is strictly after the parsed
    /// CancellationDate; an empty or unparsable date gives false, and parsing uses the current
    /// culture.
    /// </summary>
    public bool IsCancelledAt(DateTime dateTime)
    {
        return State == LicenseState.Deleted && DateTime.TryParse(CancellationDate, out var cancellationDateTime) &&
               dateTime > cancellationDateTime;
    }

    /// <summary>
    /// Fields are joined without separators, ExpirationDate in invariant-culture form and enums by
    /// name; ValidationKey itself is not hashed, and passing true stores the result there after
    /// hashing.
    /// </summary>
    public string GenerateValidationKey(bool updateKey)
    {
        var key = HashHelper.GetMD5Hash($"{CustomerName}{LicenseKey}{ExpirationDate.ToString(CultureInfo.InvariantCulture)}" +
                                        $"{Kind.ToString()}{MachineId}{State.ToString()}{NextBillDate}{CancellationDate}" +
                                        "VALIDATION_SECRET_PLACEHOLDER");
        if (updateKey)
            ValidationKey = key;

        return key;
    }
}
