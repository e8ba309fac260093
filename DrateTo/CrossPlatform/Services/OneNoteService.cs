/*
 * Wraps Microsoft Graph OneNote endpoints for personal, SharePoint site and Teams group notebooks,
 * and returns parsed notebooks, sections, pages and previews, or raw page content. Each API method
 * builds a fresh SimpleApiClient through GetOneNoteApi. That client's handler is given GetToken,
 * which reads the AccessToken property. Login runs in two steps: PerformLogin starts the browser
 * flow and hands back state and a code verifier, and ContinueLogin later parses the redirect URI
 * with those same values. The two hierarchy methods keep whole notebook trees as JSON text in the
 * caching service, keyed per personal account or per site. The Graph fetch methods catch every
 * exception and return an empty list, an empty string or null instead of throwing.
 */
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.ServiceInterfaces.Sharepoint;
using System.Text.Json;
using DrateTo.CrossPlatform.Services.Cloud;
using Microsoft.Extensions.Logging;
using Site = DrateTo.ServiceInterfaces.Sharepoint.Site;

namespace DrateTo.CrossPlatform.Services
{
    /// <summary>
    /// Class that calls the OneNote API
    /// </summary>
    public class OneNoteService : MicrosoftCloudService, IOneNoteService, IOAuthService
    {
        #region Properties, Indexers

        /// <summary>
        /// Holds serialized notebook trees between calls; GetHierarchy and GetHierarchyBySite read,
        /// write and invalidate entries in it.
        /// </summary>
        private readonly ICachingService _cachingService;
        /// <summary>
        /// Also passed to the base class; used here to start the browser login and to parse its
        /// redirect.
        /// </summary>
        private readonly IWebAuthenticationService _webAuthenticationService;
        /// <summary>
        /// Opens the OneNote client URL in LaunchClient.
        /// </summary>
        private readonly ILauncherService _launcherService;

        /// <summary>
        /// Cache key for the personal notebook tree; each site's tree is stored under
        /// SharePointNotebooksCacheId plus "_" plus the site id instead.
        /// </summary>
        private const string PersonalNotebooksCacheId = "onenotenotebooks";
        private const string SharePointNotebooksCacheId = "sharepointnotebooks";

        /// <summary>
        /// Besides being the BaseAddress, this mapped v1.0 root is the prefix the paging loops
        /// remove from each nextLink, turning an absolute link into a path relative to that same
        /// BaseAddress.
        /// </summary>
        private readonly string _oneNoteBaseUri = ServiceEndpoints.Map("https://graph.microsoft.com/v1.0/");
        private readonly string _oneNoteBetaBaseUri = ServiceEndpoints.Map("https://graph.microsoft.com/beta/");
        private readonly string _legacyOneNoteBaseUri = ServiceEndpoints.Map("https://www.onenote.com/api/v1.0/");

        /// <summary>
        /// Token source for every request handler built here, read through GetToken; nothing in
        /// this class assigns it, so callers set it.
        /// </summary>
        public string AccessToken { get; set; }

        #endregion

        #region Constructor, Destructor

        #region OneNoteService constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public OneNoteService(IWebAuthenticationService webAuthenticationService, ILauncherService launcherService, ICachingService cachingService, IPlatformService platformService, ILogger<CloudService> logger) : base(webAuthenticationService, platformService, logger)
        {
            // The same web authentication service handed to the base class is kept here for
            // PerformLogin and ContinueLogin.
            _webAuthenticationService = webAuthenticationService;
            _launcherService = launcherService;
            this._cachingService = cachingService;
        }

        #endregion

        #endregion

        #region Public methods

        #region GetToken method

        /// <summary>
        /// Wraps the property in a completed task; because the handler holds the method, not a
        /// string, each invocation reads AccessToken as it stands at that moment.
        /// </summary>
        private Task<string> GetToken()
        {
            return Task.FromResult(AccessToken);
        }

        #endregion

        #region GetOneNoteApi method

        /// <summary>
        /// Builds a new HttpClient and SimpleApiClient on every call, so relative paths such as
        /// "me/onenote/notebooks" resolve against the mapped v1.0 root.
        /// </summary>
        private SimpleApiClient GetOneNoteApi()
        {
            var client = new HttpClient(new AuthenticatedHttpClientHandler(GetToken))
            {
                BaseAddress = new Uri(_oneNoteBaseUri)
            };
            return new SimpleApiClient(client);
        }

        #endregion

        #region GetLegacyOneNoteApi method

        /// <summary>
        /// Same construction as GetOneNoteApi, but relative paths resolve against the mapped legacy
        /// OneNote root.
        /// </summary>
        private SimpleApiClient GetLegacyOneNoteApi()
        {
            var client = new HttpClient(new AuthenticatedHttpClientHandler(GetToken))
            {
                BaseAddress = new Uri(_legacyOneNoteBaseUri)
            };
            return new SimpleApiClient(client);
        }

        #endregion

        #region GetOneNoteBetaApi method

        /// <summary>
        /// Same construction again, pointed at the mapped Graph beta root.
        /// </summary>
        private SimpleApiClient GetOneNoteBetaApi()
        {
            var client = new HttpClient(new AuthenticatedHttpClientHandler(GetToken))
            {
                BaseAddress = new Uri(_oneNoteBetaBaseUri)
            };
            return new SimpleApiClient(client);
        }

        #endregion

        #region PerformLogin method

        /// <summary>
        /// First half of the login: the response slot of the returned tuple is null, and the state
        /// and code verifier must be passed to ContinueLogin along with the redirect URI to obtain
        /// the parsed response.
        /// </summary>
        public virtual async Task<(WebAuthenticationResponse, string, string)> PerformLogin(string authorizeUrl, string clientId, string clientSecret, string redirectUri, string callbackUri, string accessTokenUrl, string scopes)
        {
            (bool result, string state, string codeVerifier) = await _webAuthenticationService.LaunchBrowserLogin(
                                                              authorizeUrl,
                                                              clientId, clientSecret, redirectUri,
                                                              callbackUri, accessTokenUrl,
                                                              scopes);

            return (null, state, codeVerifier);
        }

        #endregion

        #region PerformLogout method

        /// <summary>
        /// Posts an empty body to the logout endpoint and returns true only for a status code from
        /// 200 to 299; a network exception is not caught and surfaces from the returned task.
        /// </summary>
        public async Task<bool> PerformLogout(string clientId, string redirectUri)
        {
            var httpClient = new HttpClient();

            var url = ServiceEndpoints.Map("https://login.live.com/oauth20_logout.srf?client_id=" + clientId + "&redirect_uri=" +
                      redirectUri);
            HttpResponseMessage msg = await httpClient.PostAsync(url, new StringContent(string.Empty));

            return msg.IsSuccessStatusCode;
        }

        #endregion

        #region GetNotebooks method

        /// <summary>
        /// Gets a list of notebooks from the current token
        /// </summary>
        /// <returns>A list of notebooks</returns>
        public async Task<List<Notebook>> GetNotebooks()
        {
            // Any failure in the request or in parsing is swallowed, and control falls through to
            // the empty list below.
            try
            {
                // See:
                // https://docs.microsoft.com/en-us/previous-versions/office/developer/office-onenote/rest-reference/notebook
                // for property details.
                var results = await GetOneNoteApi().GetJsonAsync("me/onenote/notebooks");
                // Only the notebook list is requested here, without sections; a null wrapper or
                // null Value becomes an empty list.
                List<Notebook> notebooks =
                    JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.Notebooks)?.Value ?? [];
                return notebooks;
            }
            catch (Exception)
            {
            }

            return [];
        }

        /// <summary>
        /// Fetches the tenant's root SharePoint site; any exception gives null.
        /// </summary>
        public async Task<Site> GetRootSite()
        {
            try
            {
                // https://docs.microsoft.com/en-us/previous-versions/office/developer/office-onenote/rest-reference/notebook
                // for property details.
                var results = await GetOneNoteApi().GetJsonAsync("sites/root");

                return JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.Site);
            }
            catch (Exception)
            {
            }

            return null;
        }


        /// <summary>
        /// Ids are escaped with Uri.EscapeDataString, so characters such as commas or slashes in a
        /// site id stay inside one path segment; any failure gives null.
        /// </summary>
        public async Task<Site> GetSite(string id)
        {
            try
            {
                // https://docs.microsoft.com/en-us/previous-versions/office/developer/office-onenote/rest-reference/notebook
                // for property details.
                var results = await GetOneNoteApi().GetJsonAsync($"sites/{Uri.EscapeDataString(id)}");

                // The Site parsed from this first response is the value the method returns.
                var site = JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.Site);

                results = await GetOneNoteApi().GetJsonAsync($"sites/{Uri.EscapeDataString(id)}/onenote");

                var onenote = JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.Site);

                return site;
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Reads the organization resource for the signed-in account; any failure gives null.
        /// </summary>
        public async Task<Organization> GetOrganization()
        {
            try
            {
                // https://docs.microsoft.com/en-us/previous-versions/office/developer/office-onenote/rest-reference/notebook
                // for property details.
                var results = await GetOneNoteApi().GetJsonAsync("organization");

                return JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.Organization);
            }
            catch (Exception)
            {
            }

            return null;
        }

        #endregion

        #region GetHierarchy method

        public async Task<List<Notebook>> GetHierarchy(bool force = false)
        {
            // With force false the cache is read first and the network is used only on a miss;
            // with force true the cache read is skipped and the fresh result overwrites the entry.
            try
            {
                Notebooks notebooks = null;
                bool refresh = false;

                if (force)
                {
                    refresh = true;
                }
                else
                {
                    // See whether we're cached
                    var notebooksJson = await this._cachingService.GetText(PersonalNotebooksCacheId);
                    // A missing or empty entry counts as a miss without calling the deserializer;
                    // text that parses to null is also a miss.
                    notebooks = string.IsNullOrEmpty(notebooksJson) ? null : JsonSerializer.Deserialize(notebooksJson, OneNoteApiJsonContext.Default.Notebooks);
                    refresh = notebooks == null;
                }

                if (refresh)
                {
                    // https://docs.microsoft.com/en-us/previous-versions/office/developer/office-onenote/rest-reference/notebook
                    // for property details.
                    var results = await GetOneNoteApi()
                        .GetJsonAsync(
                            "me/onenote/notebooks?expand=sections,sectionGroups(expand=sections,sectionGroups(levels=max;expand=sections;$select=id,name))");

                    // One request expands sections and nested section groups with levels=max, so
                    // the whole tree arrives, and is cached, as a single JSON document.
                    notebooks = JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.Notebooks);
                }

                // If the fresh response parses to null, nothing is cached and the method returns
                // an empty list.
                if (notebooks != null)
                {
                    if (refresh)
                    {
                        // Save to cache
                        var serialized = JsonSerializer.Serialize(notebooks, OneNoteApiJsonContext.Default.Notebooks);
                        // Only freshly fetched data is written back; a cache hit is returned as
                        // read, without rewriting the entry.
                        await this._cachingService.InsertObject(PersonalNotebooksCacheId, serialized);
                    }

                    // Returns the inner list, whether it came from the cache or the network.
                    return notebooks.Value;
                }
            }
            catch (Exception)
            {
                // A failed fetch or an unreadable cached document removes the entry, so the next
                // call with force false goes back to the network.
                await this._cachingService.Invalidate(PersonalNotebooksCacheId);
            }

            return [];
        }

        /// <summary>
        /// Combines the notebooks of every joined team with the notebooks of the given site into
        /// one list. The list is cached under a key that includes id.
        /// </summary>
        public async Task<List<Notebook>> GetHierarchyBySite(string id, bool force = false)
        {
            try
            {
                Notebooks notebooks = null;
                bool refresh = false;

                if (force)
                {
                    refresh = true;
                }
                else
                {
                    // See whether we're cached
                    var notebooksJson = await this._cachingService.GetText(SharePointNotebooksCacheId + "_" + id);
                    // Same miss rule as GetHierarchy, against a key such as
                    // "sharepointnotebooks_abc" for site id "abc".
                    notebooks = string.IsNullOrEmpty(notebooksJson) ? null : JsonSerializer.Deserialize(notebooksJson, OneNoteApiJsonContext.Default.Notebooks); ;
                    refresh = notebooks == null;
                }

                if (refresh)
                {
                    // The combined list starts empty so that teams and the site can both append to
                    // it; group notebooks are added first, then the site's.
                    notebooks = new Notebooks() { Value = [] };

                    var results = await GetOneNoteApi().GetJsonAsync("me/joinedTeams");
                    Teams teams = JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.Teams);
                    // A null joinedTeams payload counts as no teams; otherwise one notebooks
                    // request is made per team, one after another.
                    foreach (Team team in teams?.Value ?? [])
                    {
                        // GET https://graph.microsoft.com/{version}/groups/{groupId}/onenote/notebooks
                        results = await GetOneNoteApi().GetJsonAsync($"groups/{Uri.EscapeDataString(team.Id)}/onenote/notebooks?expand=sections,sectionGroups(expand=sections,sectionGroups(levels=max;expand=sections;$select=id,name))");
                        Notebooks groupNotebooks = JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.Notebooks);
                        foreach (var notebook in groupNotebooks?.Value ?? [])
                        {
                            // Marks each notebook as coming from Teams and records the team id it
                            // was read from, the kind of id the ByTeam and InTeam methods take.
                            notebook.IsTeamsNotebook = true;
                            notebook.TeamsId = team.Id;
                        }

                        if (groupNotebooks?.Value != null)
                        {
                            // Notebooks with neither sections nor section groups are left out of
                            // the combined list.
                            notebooks.Value.AddRange(
                                groupNotebooks.Value.Where(notebook => notebook.Sections.Count > 0 || notebook.SectionGroups.Count > 0));
                        }
                    }

                    // https://docs.microsoft.com/en-us/previous-versions/office/developer/office-onenote/rest-reference/notebook for property details.
                    results = await GetOneNoteApi()
                        .GetJsonAsync($"sites/{Uri.EscapeDataString(id)}/onenote/notebooks?expand=sections,sectionGroups(expand=sections,sectionGroups(levels=max;expand=sections;$select=id,name))");

                    Notebooks sharePointNotebooks = JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.Notebooks);
                    foreach (var notebook in sharePointNotebooks?.Value ?? [])
                    {
                        // Site notebooks are marked the same way, carrying the site id passed in.
                        notebook.IsSiteNotebook = true;
                        notebook.SiteId = id;
                    }

                    if (sharePointNotebooks?.Value != null)
                    {
                        notebooks.Value.AddRange(
                            sharePointNotebooks.Value.Where(notebook => notebook.Sections.Count > 0 || notebook.SectionGroups.Count > 0));
                    }
                }

                if (notebooks != null)
                {
                    if (refresh)
                    {
                        // Save to cache
                        var serialized = JsonSerializer.Serialize(notebooks, OneNoteApiJsonContext.Default.Notebooks);
                        // A refreshed combined list is stored per site, so two sites never share
                        // an entry.
                        await this._cachingService.InsertObject(SharePointNotebooksCacheId + "_" + id, serialized);
                    }

                    return notebooks.Value;
                }
            }
            catch (Exception)
            {
                // Any failure during the fetch or the cache read clears this site's cache entry,
                // and this call returns an empty list.
                await this._cachingService.Invalidate(SharePointNotebooksCacheId + "_" + id);
            }

            return new List<Notebook>();
        }

        #endregion

        #region GetPagesFromNotebook method

        /// <summary>
        /// Gets all section pages from a specific notebook
        /// </summary>
        /// <param name="notebookId">Id of the notebook to get the pages from</param>
        /// <returns>A list that contains all pages inside the notebook</returns>
        public async Task<List<OneNotePage>> GetPagesFromNotebook(string notebookId)
        {
            try
            {
                // The OData filter is built by hand: the escaped notebook id sits in single quotes
                // after "parentNotebook/id eq", with spaces written as %20, and results are
                // ordered by displayName with parentNotebook expanded.
                var results = await GetOneNoteApi()
                                    .GetJsonAsync(
                                         "me/onenote/pages?filter=parentNotebook/id%20eq%20'" +
                                         Uri.EscapeDataString(notebookId) +
                                         "'&$expand=parentNotebook&orderby=displayName");
                Pages pages = JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.Pages);
                // No nextLink is followed here; only the pages in this one response are returned.
                return pages?.Value ?? [];
            }
            catch (Exception)
            {
            }

            return [];
        }

        #endregion

        #region GetPagesFromSectionInSitee method

        /// <summary>
        /// Gets all section pages for a specific section
        /// </summary>
        /// <param name="siteId">Id of the site that the section is in</param>
        /// <param name="sectionId">Id of the section to get the pages from</param>
        /// <returns>A list that contains all pages inside the section</returns>
        public async Task<List<OneNotePage>> GetPagesFromSectionInSite(string siteId, string sectionId)
        {
            try
            {
                // The first request asks for at most 100 pages, selecting id, title, links, level
                // and order, sorted by order.
                var results = await GetOneNoteApi().GetJsonAsync($"sites/{Uri.EscapeDataString(siteId)}/onenote/sections/{Uri.EscapeDataString(sectionId)}/pages?$select=id,title,links,level,order&$orderby=order&pagelevel=true&top=100");

                var pages = JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.Pages);

                if (pages != null)
                {
                    // Only a first batch of exactly 100 leads to more requests. For example, 100
                    // pages followed by a second batch of 80 with no nextLink returns 180 pages
                    // after two requests, while a first batch of 99 is returned at once.
                    if (pages.Value.Count == 100)
                    {
                        var results2 = await GetOneNoteApi().GetJsonAsync($"sites/{Uri.EscapeDataString(siteId)}/onenote/sections/{Uri.EscapeDataString(sectionId)}/pages?$select=id,title,links,level,order&$orderby=order&pagelevel=true&skip=100");

                        var pages2 = JsonSerializer.Deserialize(results2, OneNoteApiJsonContext.Default.Pages);

                        if (pages2 != null)
                        {
                            pages.Value.AddRange(pages2.Value);

                            // The second batch's nextLink loses the v1.0 root, making it relative
                            // to the client, and also loses "&skip=100" before it is followed.
                            string nextLink = pages2.NextLink?.Replace(this._oneNoteBaseUri, "").Replace("&skip=100", "");

                            while (!string.IsNullOrEmpty(nextLink))
                            {
                                // Each pass builds a new client, appends one more batch and ends
                                // when a response carries no nextLink; later links only lose the
                                // root prefix.
                                results2 = await GetOneNoteApi().GetJsonAsync(nextLink);

                                pages2 = JsonSerializer.Deserialize(results2, OneNoteApiJsonContext.Default.Pages);

                                pages.Value.AddRange(pages2.Value);

                                nextLink = pages2.NextLink?.Replace(this._oneNoteBaseUri, "");
                            }
                        }
                    }

                    // Pages arrive in request order: the first 100, then the second batch, then
                    // each followed link. An exception anywhere in paging discards everything
                    // gathered and yields an empty list.
                    return pages.Value;
                }
            }
            catch (Exception)
            {
            }

            return [];
        }

        #endregion

        #region GetPagesFromSectionInTeam method

        /// <summary>
        /// Gets all section pages for a specific section
        /// </summary>
        /// <param name="teamId">Id of the team that the section is in</param>
        /// <param name="sectionId">Id of the section to get the pages from</param>
        /// <returns>A list that contains all pages inside the section</returns>
        public async Task<List<OneNotePage>> GetPagesFromSectionInTeam(string teamId, string sectionId)
        {
            try
            {
                // Same paging steps as GetPagesFromSectionInSite, against the groups path for the
                // team id.
                var results = await GetOneNoteApi().GetJsonAsync($"groups/{Uri.EscapeDataString(teamId)}/onenote/sections/{Uri.EscapeDataString(sectionId)}/pages?$select=id,title,links,level,order&$orderby=order&pagelevel=true&top=100");

                var pages = JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.Pages);

                if (pages != null)
                {
                    if (pages.Value.Count == 100)
                    {
                        var results2 = await GetOneNoteApi().GetJsonAsync($"groups/{Uri.EscapeDataString(teamId)}/onenote/sections/{Uri.EscapeDataString(sectionId)}/pages?$select=id,title,links,level,order&$orderby=order&pagelevel=true&skip=100");

                        var pages2 = JsonSerializer.Deserialize(results2, OneNoteApiJsonContext.Default.Pages);

                        if (pages2 != null)
                        {
                            pages.Value.AddRange(pages2.Value);

                            string nextLink = pages2.NextLink?.Replace(this._oneNoteBaseUri, "").Replace("&skip=100", "");

                            while (!string.IsNullOrEmpty(nextLink))
                            {
                                results2 = await GetOneNoteApi().GetJsonAsync(nextLink);

                                pages2 = JsonSerializer.Deserialize(results2, OneNoteApiJsonContext.Default.Pages);

                                pages.Value.AddRange(pages2.Value);

                                nextLink = pages2.NextLink?.Replace(this._oneNoteBaseUri, "");
                            }
                        }
                    }

                    return pages.Value;
                }
            }
            catch (Exception)
            {
            }

            return [];
        }

        #endregion

        #region GetPagesFromSection method

        /// <summary>
        /// Gets all section pages for a specific section
        /// </summary>
        /// <param name="sectionId">Id of the section to get the pages from</param>
        /// <returns>A list that contains all pages inside the section</returns>
        public async Task<List<OneNotePage>> GetPagesFromSection(string sectionId)
        {
            try
            {
                // Same paging steps as the site and team versions, against the signed-in user's
                // own sections.
                var results = await GetOneNoteApi().GetJsonAsync($"me/onenote/sections/{Uri.EscapeDataString(sectionId)}/pages?$select=id,title,links,level,order&$orderby=order&pagelevel=true&top=100");

                var pages = JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.Pages);

                if (pages != null)
                {
                    if (pages.Value.Count == 100)
                    {
                        var results2 = await GetOneNoteApi().GetJsonAsync($"me/onenote/sections/{Uri.EscapeDataString(sectionId)}/pages?$select=id,title,links,level,order&$orderby=order&pagelevel=true&skip=100");

                        var pages2 = JsonSerializer.Deserialize(results2, OneNoteApiJsonContext.Default.Pages);

                        if (pages2 != null)
                        {
                            pages.Value.AddRange(pages2.Value);

                            string nextLink = pages2.NextLink?.Replace(this._oneNoteBaseUri, "").Replace("&skip=100", "");

                            while (!string.IsNullOrEmpty(nextLink))
                            {
                                results2 = await GetOneNoteApi().GetJsonAsync(nextLink);

                                pages2 = JsonSerializer.Deserialize(results2, OneNoteApiJsonContext.Default.Pages);

                                pages.Value.AddRange(pages2.Value);

                                nextLink = pages2.NextLink?.Replace(this._oneNoteBaseUri, "");
                            }
                        }
                    }

                    return pages.Value;
                }
            }
            catch (Exception)
            {
            }

            return [];
        }

        #endregion

        #region GetSections method

        /// <summary>
        /// Gets all sections in a specific notebook
        /// </summary>
        /// <param name="notebook">Id of the notebook to get the sections from</param>
        /// <returns>A list that contains all sections and section groups inside the notebook</returns>
        public async Task<List<OneNoteSection>> GetSections(string notebook)
        {
            try
            {
                // Sections directly in the notebook are read first, through every nextLink, and
                // then the notebook's section groups are read.
                var results = await GetOneNoteApi().GetJsonAsync($"me/onenote/notebooks/{Uri.EscapeDataString(notebook)}/sections");

                var sections = JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.Sections);

                if (sections != null)
                {
                    // Links are made relative by removing the v1.0 root, as in the page methods;
                    // each pass appends another batch to the first response's list.
                    string nextLink = sections.NextLink?.Replace(this._oneNoteBaseUri, "");

                    while (!string.IsNullOrEmpty(nextLink))
                    {
                        results = await GetOneNoteApi().GetJsonAsync(nextLink);

                        var temp = JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.Sections);

                        sections.Value.AddRange(temp.Value);

                        nextLink = temp.NextLink?.Replace(this._oneNoteBaseUri, "");
                    }

                    // resultsList is the same list object as sections.Value, so sections added
                    // from the section groups below also appear in what the fallback return hands
                    // back.
                    List<OneNoteSection> resultsList = sections.Value;

                    results = await GetOneNoteApi().GetJsonAsync($"me/onenote/notebooks/{Uri.EscapeDataString(notebook)}/sectiongroups");

                    // The section-group response is parsed as a single OneNoteSectionGroup, and
                    // only its Sections list is merged in.
                    var sectionGroups = JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.OneNoteSectionGroup);

                    if (sectionGroups != null)
                    {
                        resultsList.AddRange(sectionGroups.Sections);

                        // When that parse succeeds, the merged list is sorted by DisplayName into
                        // a new list.
                        return resultsList.OrderBy(section => section.DisplayName).ToList();
                    }

                    // Here the section-group parse gave null, so the sections come back in server
                    // order, unsorted.
                    return sections.Value;
                }
            }
            catch (Exception)
            {
            }

            return [];
        }

        #endregion

        #region GetSections method

        /// <summary>
        /// Gets all sections in a specific site
        /// </summary>
        /// <param name="siteId">Id of the site to get the sections from</param>
        /// <returns>A list that contains all sections inside the site</returns>
        public async Task<List<OneNoteSection>> GetSectionsInSite(string siteId)
        {
            try
            {
                // Only the first response's sections are returned; no nextLink is followed.
                var results = await GetOneNoteApi().GetJsonAsync($"sites/{Uri.EscapeDataString(siteId)}/onenote/sections");

                var sections = JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.Sections);

                return sections?.Value ?? [];
            }
            catch (Exception)
            {
            }

            return [];
        }

        #endregion

        #region GetPageHtmlContent method

        /// <summary>
        /// Gets the HTML content of a specified page
        /// </summary>
        /// <param name="id">The Id of the page to get the HTML content from</param>
        /// <returns>The HTML content of the page</returns>
        public async Task<string> GetPageHtmlContent(string id)
        {
            try
            {
                // The page body is returned as the raw response text, with no parsing; any failure
                // gives an empty string.
                return await GetOneNoteApi().GetJsonAsync($"me/onenote/pages/{Uri.EscapeDataString(id)}/content?preAuthenticated=true");
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }

        public async Task<string> GetPageHtmlContentBySite(string siteId, string id)
        {
            try
            {
                // Same as GetPageHtmlContent, with the page looked up under the given site.
                return await GetOneNoteApi().GetJsonAsync($"sites/{Uri.EscapeDataString(siteId)}/onenote/pages/{Uri.EscapeDataString(id)}/content?preAuthenticated=true");
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }

        public async Task<string> GetPageHtmlContentByTeam(string teamId, string id)
        {
            try
            {
                // Same as GetPageHtmlContent, with the page looked up under the given team's
                // group.
                return await GetOneNoteApi().GetJsonAsync($"groups/{Uri.EscapeDataString(teamId)}/onenote/pages/{Uri.EscapeDataString(id)}/content?preAuthenticated=true");
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }


        /// <summary>
        /// Gets the HTML content of a specified page and the InkML content
        /// </summary>
        /// <param name="id">The Id of the page to get the content from</param>
        /// <returns>The HTML content of the page and the InkML content</returns>
        public async Task<(string, string)> GetPageHtmlContentWithInkml(string id)
        {
            try
            {
                // With includeInkML=true the HTML and the ink data come back in one body;
                // FromUntil is applied twice to that same text, once with the HTML start and end
                // markers and once with the InkML ones.
                var result = await GetOneNoteApi().GetJsonAsync($"me/onenote/pages/{Uri.EscapeDataString(id)}/content?preAuthenticated=true&includeInkML=true");
                var html = result.FromUntil("<html", "</html>");
                var inkml = result.FromUntil("<inkml:ink", "</inkml:ink>");
                return (html, inkml);
            }
            catch (Exception)
            {
            }

            // Any failure gives a pair of empty strings, never null.
            return (string.Empty, string.Empty);
        }

        public async Task<(string, string)> GetPageHtmlContentWithInkmlBySite(string siteId, string id)
        {
            try
            {
                // Same splitting as GetPageHtmlContentWithInkml, for a page under the given site.
                var result = await GetOneNoteApi().GetJsonAsync($"sites/{Uri.EscapeDataString(siteId)}/onenote/pages/{Uri.EscapeDataString(id)}/content?preAuthenticated=true&includeInkML=true");
                var html = result.FromUntil("<html", "</html>");
                var inkml = result.FromUntil("<inkml:ink", "</inkml:ink>");
                return (html, inkml);
            }
            catch (Exception)
            {
            }

            return (string.Empty, string.Empty);
        }

        public async Task<(string, string)> GetPageHtmlContentWithInkmlByTeam(string teamId, string id)
        {
            try
            {
                // Same splitting as GetPageHtmlContentWithInkml, for a page under the given team's
                // group.
                var result = await GetOneNoteApi().GetJsonAsync($"groups/{Uri.EscapeDataString(teamId)}/onenote/pages/{Uri.EscapeDataString(id)}/content?preAuthenticated=true&includeInkML=true");
                var html = result.FromUntil("<html", "</html>");
                var inkml = result.FromUntil("<inkml:ink", "</inkml:ink>");
                return (html, inkml);
            }
            catch (Exception)
            {
            }

            return (string.Empty, string.Empty);
        }

        #endregion

        #region GetPagePreview method

        /// <summary>
        /// Gets a preview for a specified page
        /// </summary>
        /// <param name="id">The Id of the page to get the preview from</param>
        /// <returns>A page preview, containing the plain text and an image URL</returns>
        public async Task<PagePreview> GetPagePreview(string id)
        {
            try
            {
                // Callers get null both when the request fails and when the JSON body is the
                // literal null.
                var results = await GetOneNoteApi().GetJsonAsync($"me/onenote/pages/{Uri.EscapeDataString(id)}/preview");
                return JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.PagePreview);
            }
            catch (Exception)
            {
                // There are some pages where the page preview cannot be retrieved. In this case return null.
            }
            return null;
        } 

        #endregion

        #region GetPage method

        /// <summary>
        /// Gets information for a specific page
        /// </summary>
        /// <param name="id">Id of the page to retrieve information from</param>
        /// <returns>Information about the page or null if the page cannot be found</returns>
        public async Task<OneNotePage> GetPage(string id)
        {
            try
            {
                // Looks the page up among the signed-in user's pages; null on any failure.
                var results = await GetOneNoteApi().GetJsonAsync($"me/onenote/pages/{Uri.EscapeDataString(id)}");
                return JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.OneNotePage);
            }
            catch (Exception)
            {
            }
            return null;
        }

        public async Task<OneNotePage> GetPageBySite(string siteId, string id)
        {
            try
            {
                // Same as GetPage, with the page looked up under the given site.
                var results = await GetOneNoteApi().GetJsonAsync($"sites/{Uri.EscapeDataString(siteId)}/onenote/pages/{Uri.EscapeDataString(id)}");
                return JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.OneNotePage);
            }
            catch (Exception)
            {
            }
            return null;
        }

        public async Task<OneNotePage> GetPageByTeam(string teamId, string id)
        {
            try
            {
                // Same as GetPage, with the page looked up under the given team's group.
                var results = await GetOneNoteApi().GetJsonAsync($"groups/{Uri.EscapeDataString(teamId)}/onenote/pages/{Uri.EscapeDataString(id)}");
                return JsonSerializer.Deserialize(results, OneNoteApiJsonContext.Default.OneNotePage);
            }
            catch (Exception)
            {
            }
            return null;
        }

        #endregion

        #region LaunchClient method

        public async Task LaunchClient(string pageId)
        {
            // GetPage already turns failures into null, and in that case nothing is launched;
            // exceptions raised after the lookup are not caught here.
            var result = await GetPage(pageId);
            if (result != null)
            {
                // The desktop client link from the page's links is used unchanged unless IsXF is
                // true.
                var clientUrl = result.Links.OneNoteClientUrl.Href;
                if (this.PlatformService.IsXF)
                {
                    clientUrl = clientUrl.Replace("onenote://", "onenote-cmd://");
                }
                await _launcherService.LaunchUriAsync(new Uri(clientUrl));
            }
        }

        #endregion

        #region ContinueLogin method

        public WebAuthenticationResponse ContinueLogin(Uri uri, string state, string codeVerifier)
        {
            // Second half of the login: the state and code verifier returned by PerformLogin are
            // needed to parse the redirect.
            return _webAuthenticationService.ParseResponse(uri, state, codeVerifier);
        }

        #endregion

        #endregion
    }
}
