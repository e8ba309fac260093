/*
 * Declares the operations for reading OneNote notebooks, sections and pages behind an OAuth
 * sign-in, and extends IOAuthService. A caller first signs in, either with PerformLogin or by
 * finishing a browser redirect with ContinueLogin. It then walks from notebooks to sections to
 * pages and fetches page content or a preview. Parallel method groups reach the same data in the
 * user's own notebooks, in a site given by its id, or in a team given by its id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces.Sharepoint;

namespace DrateTo.ServiceInterfaces
{
    public interface IOneNoteService : IOAuthService
    {
        /// <summary>
        /// All endpoints, client credentials and scopes come from the caller. The result pairs the
        /// authentication response with two further strings that the tuple leaves unnamed.
        /// </summary>
        Task<(WebAuthenticationResponse, string, string)> PerformLogin(string authorizeUrl, string clientId, string clientSecret,
            string redirectUri, string callbackUri, string accessTokenUrl, string scopes);

        Task<List<Notebook>> GetNotebooks();
        Task<List<Notebook>> GetHierarchy(bool force = false);
        Task<List<Notebook>> GetHierarchyBySite(string id, bool force = false);
        Task<List<OneNotePage>> GetPagesFromNotebook(string notebookId);
        Task<List<OneNotePage>> GetPagesFromSection(string sectionId);
        Task<List<OneNoteSection>> GetSections(string notebook);
        Task<List<OneNoteSection>> GetSectionsInSite(string siteId);
        Task<string> GetPageHtmlContent(string id);
        /// <summary>
        /// Returns the page HTML paired with a second string; the site and team variants below
        /// return the same pair.
        /// </summary>
        Task<(string, string)> GetPageHtmlContentWithInkml(string id);
        Task<(string, string)> GetPageHtmlContentWithInkmlBySite(string siteId, string id);
        Task<(string, string)> GetPageHtmlContentWithInkmlByTeam(string teamId, string id);
        Task<PagePreview> GetPagePreview(string id);
        Task<OneNotePage> GetPage(string id);
        Task LaunchClient(string pageId);
        Task<bool> PerformLogout(string clientId, string redirectUri);
        /// <summary>
        /// Second half of a browser sign-in. It is synchronous and takes the redirect URI with the
        /// state and code verifier that were created when the login began.
        /// </summary>
        WebAuthenticationResponse ContinueLogin(Uri uri, string state, string codeVerifier);

        Task<Site> GetRootSite();
        Task<Site> GetSite(string id);
        Task<Organization> GetOrganization();
        Task<List<OneNotePage>> GetPagesFromSectionInSite(string siteId, string sectionId);
        Task<List<OneNotePage>> GetPagesFromSectionInTeam(string teamId, string sectionId);

        Task<OneNotePage> GetPageBySite(string siteId, string id);
        Task<OneNotePage> GetPageByTeam(string teamId, string id);

        Task<string> GetPageHtmlContentBySite(string siteId, string id);
        Task<string> GetPageHtmlContentByTeam(string teamId, string id);
    }
}
