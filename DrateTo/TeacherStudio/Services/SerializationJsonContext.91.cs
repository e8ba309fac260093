/*
 * Supplies System.Text.Json metadata for the RemarkStatusUpdated type and cached metadata for
 * SeatingPlanUpdated. The property table gives typed getters, setters and reflection lookups for
 * the general read and write path. The serialize handler skips that table and writes the same four
 * members straight to a Utf8JsonWriter, using name fields shared across the context. The
 * constructor-parameter table lets deserialization build the object through a four-argument
 * constructor, filling positions 0 to 3 from matched JSON values.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces.V1;

namespace DrateTo.TeacherStudio.Services
{
    public partial class SerializationJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds one property descriptor per member: RemarkStatusId (int), Title (string),
        /// ShowInAttendance (bool) and IconId (string?). Each getter and setter casts the untyped
        /// object to RemarkStatusUpdated before reading or assigning. The options passed in become
        /// the owner of the returned descriptors.
        /// </summary>
        private static JsonPropertyInfo[] RemarkStatusUpdatedPropInit(JsonSerializerOptions options)
        {
            // Each AttributeProviderFactory looks the property up by name, declared type and an
            // empty index-parameter list, over public and non-public instance members. The lookup
            // runs only when the factory is invoked, so attributes are read only if something asks
            // for them.
            return new[]
            {
                JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<int> {IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated), Converter = null, Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated)obj).RemarkStatusId, Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated)obj).RemarkStatusId = value, IgnoreCondition = default, NumberHandling = default, HasJsonInclude = false, IsExtensionData = false, PropertyName = "RemarkStatusId", JsonPropertyName = null, AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated).GetProperty("RemarkStatusId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)}),
                JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<string> {IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated), Converter = null, Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated)obj).Title, Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated)obj).Title = value, IgnoreCondition = default, NumberHandling = default, HasJsonInclude = false, IsExtensionData = false, PropertyName = "Title", JsonPropertyName = null, AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated).GetProperty("Title", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)}),
                JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<bool> {IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated), Converter = null, Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated)obj).ShowInAttendance, Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated)obj).ShowInAttendance = value, IgnoreCondition = default, NumberHandling = default, HasJsonInclude = false, IsExtensionData = false, PropertyName = "ShowInAttendance", JsonPropertyName = null, AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated).GetProperty("ShowInAttendance", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null)}),
                JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<string?> {IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated), Converter = null, Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated)obj).IconId, Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated)obj).IconId = value, IgnoreCondition = default, NumberHandling = default, HasJsonInclude = false, IsExtensionData = false, PropertyName = "IconId", JsonPropertyName = null, AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated).GetProperty("IconId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)}),
            };
        }

        /// <summary>
        /// Produces output equivalent to what the property table would give, but without
        /// per-property dispatch. The members are written in a fixed order.
        /// </summary>
        private void RemarkStatusUpdatedSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated value)
        {
            // A null reference becomes the JSON literal null rather than an empty object.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            // For example, RemarkStatusId 3, Title "Late", ShowInAttendance true and IconId null
            // give an object with four keys, with IconId written as null.
            writer.WriteStartObject();
            writer.WriteNumber(PropName_RemarkStatusId, value.RemarkStatusId);
            writer.WriteString(PropName_Title, value.Title);
            writer.WriteBoolean(PropName_ShowInAttendance, value.ShowInAttendance);
            // For a null string, WriteString emits a JSON null value, so the IconId key is still
            // written when it has no value.
            writer.WriteString(PropName_IconId, value.IconId);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Positions 0 to 3 must match the constructor's argument order. The lowercase names pair
        /// each argument with its property.
        /// </summary>
        private static JsonParameterInfoValues[] RemarkStatusUpdatedCtorParamInit() => new JsonParameterInfoValues[]
        {
            new()
            {
                // int and bool arguments are marked non-nullable, so a JSON null is not accepted
                // for them. Title and IconId accept null.
                Name = "remarkStatusId",
                ParameterType = typeof(global::System.Int32),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
            new()
            {
                Name = "title",
                ParameterType = typeof(global::System.String),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true,
            },
            new()
            {
                Name = "showInAttendance",
                ParameterType = typeof(global::System.Boolean),
                Position = 2,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
            new()
            {
                Name = "iconId",
                ParameterType = typeof(global::System.String),
                Position = 3,
                HasDefaultValue = true,
                DefaultValue = null,
                IsNullable = true,
            },
        };

        /// <summary>
        /// The first access resolves the metadata through Options and stores it in the backing
        /// field. Later accesses return the stored instance without another lookup.
        /// </summary>
        public JsonTypeInfo<SeatingPlanUpdated> SeatingPlanUpdated => _SeatingPlanUpdated ??= (JsonTypeInfo<SeatingPlanUpdated>)Options.GetTypeInfo(typeof(SeatingPlanUpdated));
    }
}
