using System;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Thrown when no program is installed to open what the launcher was given (e.g. no mail client).
    /// </summary>
    public class LauncherServiceNotInstalledException : Exception
    {
        public LauncherServiceNotInstalledException(string message, Exception? innerException = null) : base(message, innerException)
        {
        }
    }
}
