/*
 * Cloud sync in which a caller picks a provider, then passes the ICloudDriveService explicitly to
 * sign-in, sign-out, upload, download and file listing. Upload and Download resolve to bool, and
 * Download also takes a userConfirmation flag. CancelSync is synchronous, and the WebDAV login
 * takes no service.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;

using ServiceInterfaces.Cloud;

namespace DrateTo.TeacherStudio.ServiceInterfaces
{
    public interface ISyncService
    {
        List<ICloudProvider> GetCloudProviders();

        ICloudProvider GetSelectedCloudProvider();

        /// <summary>
        /// Login and LoadSignInState both take an OAuthLoginCause; only LoadSignInState reports a
        /// bool.
        /// </summary>
        Task Login(ICloudDriveService cloudService, OAuthLoginCause cause);

        Task<bool> LoadSignInState(ICloudDriveService cloudService, OAuthLoginCause cause);

        Task SignOut(ICloudDriveService cloudService);

        Task<bool> Upload(ICloudDriveService cloudService, bool showProgressDialog);

        Task<bool> Download(ICloudDriveService cloudService, bool showProgressDialog, bool userConfirmation);

        void CancelSync();

        Task CheckForNewerOnlineBackup();

        Task<WebDavLoginResult> PerformSilentWebDavLogin();

        Task<List<CloudFile>> GetCloudFiles(ICloudDriveService cloudService);
    }
}
