/*
 * Holds sync and sign-in status as three flags and the current SyncStep text; of these, only
 * IsSignedIn can be set through the interface. Sync and sign-in each have a start call and a
 * finish call, and the sign-in calls carry an OAuthLoginCause. SignInFailed is awaitable and takes
 * a message, while SignInFailedSilent takes none.
 */
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ServiceInterfaces
{
    public interface ISyncState
    {
        bool IsSyncInProgress { get; }

        bool IsSignInProgress { get; }

        bool IsSignedIn { get; set; }

        string SyncStep { get; }

        Task StartSync();

        void FinishSync();

        void SetSyncStep(string syncStep);

        void FileRestore();

        Task ImportCanceledByLicenseState();

        void DecryptionFailed();

        Task SignInFailed(string message);

        void SignInFailedSilent();

        Task StartSignIn(OAuthLoginCause cause);

        void FinishSignIn(OAuthLoginCause cause);

        void SignInSuccessful(OAuthLoginCause cause);

        void SignOutSuccessful(OAuthLoginCause cause);

        void LocalDataChanged();
    }
}
