using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// A OneNote notebook as Microsoft Graph returns it (me/onenote/notebooks with sections and
    /// sectionGroups expanded). The site and team marks are set by the service, not by Graph, and are
    /// kept when the notebook tree is cached as JSON.
    /// </summary>
    public class Notebook
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
        public List<OneNoteSection> Sections { get; set; } = [];
        public List<OneNoteSectionGroup> SectionGroups { get; set; } = [];
        public bool IsSiteNotebook { get; set; }
        public string? SiteId { get; set; }
        public bool IsTeamsNotebook { get; set; }
        public string? TeamsId { get; set; }
    }

    public class OneNoteSection
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
    }

    /// <summary>
    /// A section group nests sections and further section groups.
    /// </summary>
    public class OneNoteSectionGroup
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
        public List<OneNoteSection> Sections { get; set; } = [];
        public List<OneNoteSectionGroup> SectionGroups { get; set; } = [];
    }

    /// <summary>
    /// A OneNote page (id, title, links and level, as the page queries select them).
    /// </summary>
    public class OneNotePage
    {
        public string Id { get; set; }
        public string? Title { get; set; }
        public int Level { get; set; }
        public OneNotePageLinks Links { get; set; }
    }

    public class OneNotePageLinks
    {
        public OneNoteLink OneNoteClientUrl { get; set; }
    }

    public class OneNoteLink
    {
        public string Href { get; set; }
    }

    /// <summary>
    /// A file tag on a OneNote page; only passed on to its view model so far.
    /// </summary>
    public class OneNoteFileTag
    {
    }
}
