/*
 * Holds a single flag telling whether a license was judged valid.
 */
namespace DrateTo.TeacherStudio.Licensing;

public class TeacherStudioValidateLicenseResponse
{
    public bool IsValid { get; set; }
}
