/*
 * Carries the outcome of a machine activation or deactivation, with status code and message on
 * failure.
 */
namespace DrateTo.TeacherStudio.Licensing;

using System.Net;

public class TeacherStudioLicenseActivationResponse
{
    public bool IsSuccessful { get; set; }
    public HttpStatusCode ErrorCode { get; set; }
    public string ErrorMessage { get; set; }
}
