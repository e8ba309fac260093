using System.Text.Json.Serialization;
using DrateTo.ServiceInterfaces;
using DrateTo.ServiceInterfaces.Sharepoint;

namespace DrateTo.CrossPlatform.Services.Cloud;

// Source-generated JSON context for the Microsoft Graph OneNote types.
[JsonSourceGenerationOptions(
    WriteIndented = false,
    PropertyNameCaseInsensitive = true)]
[JsonSerializable(typeof(Notebooks))]
[JsonSerializable(typeof(Sections))]
[JsonSerializable(typeof(OneNoteSectionGroup))]
[JsonSerializable(typeof(Pages))]
[JsonSerializable(typeof(OneNotePage))]
[JsonSerializable(typeof(PagePreview))]
[JsonSerializable(typeof(Site))]
[JsonSerializable(typeof(Organization))]
[JsonSerializable(typeof(Teams))]
public partial class OneNoteApiJsonContext : JsonSerializerContext { }
