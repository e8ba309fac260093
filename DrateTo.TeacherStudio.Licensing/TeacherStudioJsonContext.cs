using System.Text.Json.Serialization;

namespace DrateTo.TeacherStudio.Licensing;

// Source-generated JSON context for the licence requests and answers and the licence file.
[JsonSourceGenerationOptions(WriteIndented = false, PropertyNameCaseInsensitive = true)]
[JsonSerializable(typeof(MachineRequest))]
[JsonSerializable(typeof(PersonalLicense))]
[JsonSerializable(typeof(SubscriptionInfo))]
public partial class TeacherStudioJsonContext : JsonSerializerContext { }
