/*
 * Names the feature that asked for an OAuth sign-in: sync, notes or schedule.
 */
namespace DrateTo.ServiceInterfaces
{
    public enum OAuthLoginCause
    {
        Sync,
        Notes,
        Schedule
    }
}
