using System.Text.Json.Serialization;
using DrateTo.CrossPlatform.Services;

namespace Core.Services.Cloud;

// Source-generated JSON context for the Google Drive request bodies. Drive's field names are
// camel case ("title", "mimeType", "parents"); a null parent list is left out, which puts the
// item in the root folder.
[JsonSourceGenerationOptions(
    WriteIndented = false,
    PropertyNameCaseInsensitive = true,
    PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase,
    DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull)]
[JsonSerializable(typeof(JsonElementId))]
[JsonSerializable(typeof(GoogleDriveServicev3.FileMetadata), TypeInfoPropertyName = "FileMetadata")]
[JsonSerializable(typeof(GoogleDriveFileMetadata))]
[JsonSerializable(typeof(GoogleDriveFolderMetadata))]
public partial class GoogleDriveApiJsonSerializerContext : JsonSerializerContext { }
