/*
 * Declares asynchronous read operations over notebooks, sections, section groups, pages, sites,
 * lists, groups and teams, with every call returning a Task of a model type or of a string. Many
 * page and section calls come in three forms: one taking only an item id, one taking a site id
 * first and one taking a team id first. No method in it changes data.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;
using DrateTo.ServiceInterfaces.Sharepoint;

namespace DrateTo.CrossPlatform.Services
{
    public interface IOneNoteApi
    {
        Task<Notebooks> GetNotebooks();
        Task<Site> GetRootSite();
        Task<Site> GetSite(string id);
        Task<Organization> GetOrganization();
        Task<Notebooks> GetSharepointNotebooks(string sharepointUrl, string siteId);
        Task<Site> GetOneNote(string id);
        Task<Site> GetSites(string id);
        Task<Column> GetColumns(string siteid, string listid);
        Task<Items> GetListItems(string siteid, string listid);
        Task<SharepointLists> GetLists(string id);
        Task<Notebooks> GetHierarchy();
        Task<Notebooks> GetHierarchyBySite(string id);
        Task<Notebooks> GetHierarchyByGroupId(string id);
        Task<Notebooks> GetRecentNotebooks();
        Task<Notebooks> GetPageContentBySite(string id);
        Task<Notebooks> GetPagesBySite(string id);
        Task<Notebooks> GetNotebooksByGroup(string id);
        /// <summary>
        /// Unlike the other collection calls, groups come back as a List&lt;Group&gt; rather than
        /// as a wrapper model.
        /// </summary>
        Task<List<Group>> GetGroups();
        Task<Teams> GetJoinedTeams();
        Task<Pages> GetPagesFromNotebook(string id);
        /// <summary>
        /// Page content is returned as a plain string rather than a typed model, and the site and
        /// team forms take that scope's id before the page id.
        /// </summary>
        Task<string> GetPageHtmlContent(string id);
        Task<string> GetPageHtmlContentBySite(string siteId, string id);
        Task<string> GetPageHtmlContentByTeam(string teamId, string id);
        Task<string> GetPageHtmlContentWithInkml(string id);
        Task<string> GetPageHtmlContentWithInkmlBySite(string siteId,string id);
        Task<string> GetPageHtmlContentWithInkmlByTeam(string teamId, string id);
        Task<PagePreview> GetPagePreview(string id);
        Task<OneNotePage> GetPage(string id);
        Task<OneNotePage> GetPageBySite(string siteId, string id);
        Task<OneNotePage> GetPageByTeam(string teamId, string id);
        Task<Sections> GetSectionsFromNotebook(string id);
        Task<Sections> GetSectionsFromSite(string id);
        Task<Sections> GetSectionGroupsFromNotebook(string id);
        /// <summary>
        /// The int skip is passed after the id, and the InSite and InTeam forms take skip last as
        /// well.
        /// </summary>
        Task<Pages> GetPagesFromSection(string id, int skip);
        Task<Pages> GetPagesFromSectionInSite(string siteId, string id, int skip);
        Task<Pages> GetPagesFromSectionInTeam(string teamId, string id, int skip);
        Task<Pages> GetMaximumPagesFromSection(string id);
        Task<Pages> GetMaximumPagesFromSectionInSite(string siteId, string id);
        Task<Pages> GetMaximumPagesFromSectionInTeam(string teamId, string id);
        /// <summary>
        /// These two calls take a uri string instead of an id.
        /// </summary>
        Task<Pages> GetPagesFromSectionViaNextLink(string uri);
        Task<Sections> GetSectionsFromNotebookViaNextLink(string uri);
    }
}
