using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when a sign-in state changed; Cause tells which sign-in it was.
    /// </summary>
    public class UpdateSignInStatusMessage : MessageBase
    {
        public UpdateSignInStatusMessage(OAuthLoginCause cause)
        {
            Cause = cause;
        }

        public OAuthLoginCause Cause { get; private set; }
    }
}
