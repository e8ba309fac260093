using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace DrateTo.ServiceInterfaces.Sharepoint
{
    /// <summary>
    /// Microsoft Graph collection responses and resources read by the OneNote service. A collection
    /// holds its items in "value" and, when there are more, the link to the next part in
    /// "@odata.nextLink".
    /// </summary>
    public class Notebooks
    {
        public List<Notebook> Value { get; set; } = [];
    }

    public class Sections
    {
        public List<OneNoteSection> Value { get; set; } = [];

        [JsonPropertyName("@odata.nextLink")]
        public string? NextLink { get; set; }
    }

    public class Pages
    {
        public List<OneNotePage> Value { get; set; } = [];

        [JsonPropertyName("@odata.nextLink")]
        public string? NextLink { get; set; }
    }

    public class PagePreview
    {
        public string PreviewText { get; set; }
    }

    public class Site
    {
        public string Id { get; set; }
    }

    public class Organization
    {
        public List<JsonElement> Value { get; set; } = [];
    }

    public class Teams
    {
        public List<Team> Value { get; set; } = [];
    }

    public class Team
    {
        public string Id { get; set; }
    }

    public class Group
    {
        public string Id { get; set; }
    }

    public class SharepointLists
    {
        public List<JsonElement> Value { get; set; } = [];
    }

    public class Column
    {
        public List<JsonElement> Value { get; set; } = [];
    }

    public class Items
    {
        public List<JsonElement> Value { get; set; } = [];
    }
}
