using System.Text.Json.Serialization;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace TeacherStudio.Core.Services;

// Source-generated JSON context for the metadata entry of a backup or sync file.
[JsonSourceGenerationOptions(WriteIndented = false)]
[JsonSerializable(typeof(MetaData))]
public partial class MetaDataSerializerContext : JsonSerializerContext { }
