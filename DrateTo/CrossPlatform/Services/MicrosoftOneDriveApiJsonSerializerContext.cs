using System.Text.Json.Serialization;

namespace DrateTo.CrossPlatform.Services;

// Source-generated JSON context for the OneDrive request bodies.
[JsonSourceGenerationOptions(WriteIndented = false)]
[JsonSerializable(typeof(CreateFolderRequest))]
public partial class MicrosoftOneDriveApiJsonSerializerContext : JsonSerializerContext { }
