/*
 * Log severities, ordered from Verbose (0) up to Critical (4).
 */
namespace DrateTo.ServiceInterfaces
{
    public enum LoggingLevel
    {
        Verbose,
        Information,
        Warning,
        Error,
        Critical
    }
}
