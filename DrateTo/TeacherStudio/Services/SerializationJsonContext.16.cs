/*
 * Supplies System.Text.Json source-generated metadata for the AppointmentRuleTimeChanged and
 * AppointmentRuleTitleDescriptionChanged types inside the shared serialization context. Property
 * initializers give getters, setters and names; constructor-parameter initializers tell the
 * serializer how to build instances through their three-argument constructors. A fast-path handler
 * writes AppointmentRuleTimeChanged straight to a Utf8JsonWriter without per-property reflection.
 * The public type-info property caches what Options resolves, and the Create_ factory builds that
 * metadata and stamps this context as its resolver.
 */
#nullable disable
#pragma warning disable CS0162 // Unreachable code
#pragma warning disable CS0219 // Variable assigned but never used
#pragma warning disable IL2026, IL2111 // Suppress ILLink warnings for JSON-serializable types
namespace DrateTo.TeacherStudio.Services
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Text.Encodings.Web;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Converters;
    using System.Text.Json.Serialization.Metadata;

    public partial class SerializationJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds one JsonPropertyInfo per property, in the order AppointmentRuleId, StartTime,
        /// EndTime, using the supplied options so naming policy and converters from those options
        /// apply.
        /// </summary>
        private static JsonPropertyInfo[] AppointmentRuleTimeChangedPropInit(JsonSerializerOptions options)
        {
            // The array size must match the number of properties filled below; a missing slot
            // would stay null.
            var properties = new JsonPropertyInfo[3];

            // Getter and setter are static lambdas that cast the boxed instance, so no reflection
            // is used to read or write values. AttributeProviderFactory reflects the property only
            // when its attributes are actually requested. With JsonPropertyName null, the JSON
            // name is derived from PropertyName and any naming policy in the options.
            var info0 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTimeChanged),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTimeChanged)obj).AppointmentRuleId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTimeChanged)obj).AppointmentRuleId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AppointmentRuleId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTimeChanged).GetProperty("AppointmentRuleId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            var info1 = new JsonPropertyInfoValues<global::System.TimeSpan>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTimeChanged),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTimeChanged)obj).StartTime,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTimeChanged)obj).StartTime = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "StartTime",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTimeChanged).GetProperty("StartTime", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.TimeSpan), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

            var info2 = new JsonPropertyInfoValues<global::System.TimeSpan>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTimeChanged),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTimeChanged)obj).EndTime,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTimeChanged)obj).EndTime = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "EndTime",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTimeChanged).GetProperty("EndTime", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.TimeSpan), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

            return properties;
        }

        /// <summary>
        /// Fast-path writer used when the options allow it. It emits the three properties in a
        /// fixed order, for example an object whose first member is the rule id as a plain number
        /// followed by the two TimeSpan members.
        /// </summary>
        private void AppointmentRuleTimeChangedSerializeHandler(Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTimeChanged value)
        {
            // A null instance becomes a JSON null literal rather than an empty object.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // Property names come from the context's PropName_ members, which are shared across
            // the generated handlers.
            writer.WriteNumber(PropName_AppointmentRuleId, value.AppointmentRuleId);
            writer.WritePropertyName(PropName_StartTime);
            // TimeSpan here names a member of this context passed to the serializer, not the
            // System.TimeSpan type, so the TimeSpan is written through that member rather than by
            // a hand-written format.
            JsonSerializer.Serialize(writer, value.StartTime, TimeSpan);
            writer.WritePropertyName(PropName_EndTime);
            JsonSerializer.Serialize(writer, value.EndTime, TimeSpan);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Describes the constructor used for deserialization; the parameterized creator reads its
        /// args array by these Position values, so 0, 1 and 2 must stay aligned with the
        /// constructor's parameter order. The serializer matches parameter names to JSON properties
        /// case-insensitively, which lets camelCase names bind to PascalCase properties.
        /// </summary>
        private static JsonParameterInfoValues[] AppointmentRuleTimeChangedCtorParamInit() => new JsonParameterInfoValues[]
        {
            new()
            {
                Name = "appointmentRuleId",
                ParameterType = typeof(int),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
            new()
            {
                Name = "startTime",
                ParameterType = typeof(global::System.TimeSpan),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
            new()
            {
                Name = "endTime",
                ParameterType = typeof(global::System.TimeSpan),
                Position = 2,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            }
        };

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTitleDescriptionChanged> AppointmentRuleTitleDescriptionChanged
        {
            // The first access asks Options for the type info and caches it in the backing field;
            // later reads return the cached instance. The cast assumes the options resolve this
            // type to a generic JsonTypeInfo of the same type.
            get => _AppointmentRuleTitleDescriptionChanged ??= (JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTitleDescriptionChanged>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTitleDescriptionChanged));
        }

        /// <summary>
        /// Factory for the AppointmentRuleTitleDescriptionChanged metadata, built against the given
        /// options.
        /// </summary>
        private JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTitleDescriptionChanged> Create_AppointmentRuleTitleDescriptionChanged(JsonSerializerOptions options)
        {

            // Builds object metadata only when this helper returns false; when it returns true,
            // the type info it produced is used as is.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTitleDescriptionChanged>(options, out JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTitleDescriptionChanged> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTitleDescriptionChanged>
                {
                    // ObjectCreator is null because instances are created only through the
                    // three-argument constructor. For args [5, "Title", "Text"] the creator calls
                    // the constructor with 5, "Title" and "Text", so the casts must match the
                    // parameter types int, string, string.
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTitleDescriptionChanged((int)args[0], (string)args[1], (string)args[2]),
                    PropertyMetadataInitializer = _ => AppointmentRuleTitleDescriptionChangedPropInit(options),
                    ConstructorParameterMetadataInitializer = AppointmentRuleTitleDescriptionChangedCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTitleDescriptionChanged).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, new global::System.Type[] { typeof(int), typeof(string), typeof(string) }, null),
                    SerializeHandler = AppointmentRuleTitleDescriptionChangedSerializeHandler
                };

                // Combines creator, property and constructor metadata and the serialize handler
                // into one JsonTypeInfo tied to these options.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTitleDescriptionChanged>(options, objectInfo);
                // No type-level number handling override, so the options' setting governs numeric
                // members.
                jsonTypeInfo.NumberHandling = null;
            }

            // Marks this context as the resolver that produced the metadata, on both the built and
            // the helper-supplied path.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
