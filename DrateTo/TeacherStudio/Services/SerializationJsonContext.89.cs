// This is auto-generated code by System.Text.Json.SourceGeneration.

// ReSharper disable All
#nullable enable annotations
#nullable disable warnings

using System;
using System.Collections.Immutable;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace DrateTo.TeacherStudio.Services
{
    public partial class SerializationJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds the metadata for the three RemarkStatusAdded properties that the serializer uses
        /// to read and write them. The array order here is the order the properties appear in the
        /// metadata.
        /// </summary>
        private static JsonPropertyInfo[] RemarkStatusAddedPropInit(JsonSerializerOptions options)
        {
            // The array length must match the number of slots filled below. A fourth property
            // would need a larger array and another entry.
            var properties = new JsonPropertyInfo[3];
            // Title is a string with no custom converter, ignore condition or JSON name override.
            // Its JSON name therefore comes from PropertyName "Title", subject to any naming
            // policy in the options.
            properties[0] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusAdded),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusAdded)obj).Title,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusAdded)obj).Title = value,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "Title",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusAdded).GetProperty("Title", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), System.Array.Empty<Type>(), null),
            });
            // ShowInAttendance is a bool, so it never reads or writes as null, unlike the two
            // string properties.
            properties[1] = JsonMetadataServices.CreatePropertyInfo<bool>(options, new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusAdded),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusAdded)obj).ShowInAttendance,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusAdded)obj).ShowInAttendance = value,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "ShowInAttendance",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusAdded).GetProperty("ShowInAttendance", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool), System.Array.Empty<Type>(), null),
            });
            // IconId mirrors Title. It is a public non-virtual string property with compiled
            // getter and setter lambdas, so reading and writing need no reflection.
            properties[2] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusAdded),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusAdded)obj).IconId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusAdded)obj).IconId = value,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "IconId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusAdded).GetProperty("IconId", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), System.Array.Empty<Type>(), null),
            });
            // The returned array is what the serializer uses as the type's property list.
            return properties;
        }

        /// <summary>
        /// Fast-path writer that emits a RemarkStatusAdded straight to the Utf8JsonWriter without
        /// walking the property metadata. For example, Title "Late", ShowInAttendance true and
        /// IconId null produce an object whose Title is "Late", ShowInAttendance is true and IconId
        /// is null.
        /// </summary>
        private void RemarkStatusAddedSerializeHandler(Utf8JsonWriter writer, DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusAdded? value)
        {
            // A null instance becomes a JSON null instead of an empty object. Without this check,
            // reading value.Title would throw.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // The property writes between start and end must stay in this order. It matches the
            // property metadata order, so fast-path and metadata-based output agree.
            writer.WriteStartObject();
            // WriteString emits a JSON null when Title is null.
            writer.WriteString(PropName_Title, value.Title);
            writer.WriteBoolean(PropName_ShowInAttendance, value.ShowInAttendance);
            // As with Title, a null IconId is written as JSON null, not omitted.
            writer.WriteString(PropName_IconId, value.IconId);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Describes the RemarkStatusAdded constructor parameters for deserialization. Position
        /// ties each entry to its index in the argument array passed to the constructor.
        /// </summary>
        private static JsonParameterInfoValues[] RemarkStatusAddedCtorParamInit() => new JsonParameterInfoValues[]
        {
            new JsonParameterInfoValues
            {
                // Title has no default value. If the JSON omits it, the serializer falls back to
                // the type default, which is null for this string.
                Name = "title",
                ParameterType = typeof(string),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true,
            },
            new JsonParameterInfoValues
            {
                Name = "showInAttendance",
                ParameterType = typeof(bool),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
            new JsonParameterInfoValues
            {
                Name = "iconId",
                ParameterType = typeof(string),
                Position = 2,
                HasDefaultValue = true,
                DefaultValue = null,
                IsNullable = true,
            },
        };

        /// <summary>
        /// Lazily caches the type info on first access. Options.GetTypeInfo resolves it through the
        /// options' resolver chain, and the cast narrows the result to the generic form.
        /// </summary>
        public JsonTypeInfo<DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusDeleted> RemarkStatusDeleted => _RemarkStatusDeleted ??= (JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusDeleted>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusDeleted));

        /// <summary>
        /// Builds RemarkStatusDeleted metadata for the given options. It mirrors the
        /// RemarkStatusAdded setup, but has a single int constructor argument.
        /// </summary>
        private JsonTypeInfo<DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusDeleted> Create_RemarkStatusDeleted(JsonSerializerOptions options)
        {
            JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusDeleted> jsonTypeInfo;
            // If the options already carry a converter for RemarkStatusDeleted, that converter's
            // type info is used and none of the object metadata below is built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusDeleted>(options, out jsonTypeInfo))
            {
                JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusDeleted> objectInfo = new JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusDeleted>
                {
                    // With a null ObjectCreator, deserialization can only go through the
                    // one-int-argument constructor. args[0] is unboxed to int, so it must hold an
                    // int at Position 0.
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusDeleted(((int)args[0])),
                    PropertyMetadataInitializer = _ => RemarkStatusDeletedPropInit(options),
                    ConstructorParameterMetadataInitializer = RemarkStatusDeletedCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusDeleted).GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] {typeof(int)}, null),
                    SerializeHandler = RemarkStatusDeletedSerializeHandler,
                };
                // CreateObjectInfo combines the creator delegates, property and
                // constructor-parameter initializers, and the fast-path SerializeHandler into one
                // type info.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusDeleted>(options, objectInfo);
                // Null sets no type-level number handling, so any options-level or property-level
                // setting applies instead.
                jsonTypeInfo.NumberHandling = null;
            }

            // This assignment runs on both paths, including the runtime-converter path. It marks
            // the type info as produced by this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
