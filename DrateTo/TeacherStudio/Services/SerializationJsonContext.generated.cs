/*
 * Supplies System.Text.Json metadata for two appointment message types, one holding an int and a
 * string and one holding a single int. Each Create_ method first asks whether the options carry a
 * runtime custom converter for the type. If not, it builds object metadata from a constructor
 * delegate, a property initializer, a constructor parameter list and a direct serialize handler.
 * Both paths then mark this context as the originating resolver. Reading binds JSON values to
 * constructor arguments by parameter position, while writing goes straight to a Utf8JsonWriter.
 */
#pragma warning disable CS8969
#nullable enable annotations

namespace DrateTo.TeacherStudio.Services
{
    using System;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Converters;
    using System.Text.Json.Serialization.Metadata;

    public partial class SerializationJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        private JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentCanceled> Create_AppointmentCanceled(JsonSerializerOptions options)
        {
            // When the options hold a converter added at runtime, the type info it yields is kept
            // as is and none of the object metadata below is built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentCanceled>(options, out JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentCanceled> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentCanceled>
                {
                    // The args array is filled in constructor parameter order, so index 0 must be
                    // the int and index 1 the string; a mismatched order would fail the casts.
                    ObjectWithParameterizedConstructorCreator = static (object[] args) => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentCanceled(((int)args[0]!), ((string)args[1]!)),
                    PropertyMetadataInitializer = _ => AppointmentCanceledPropInit(options),
                    ConstructorParameterMetadataInitializer = AppointmentCanceledCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentCanceled).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, new global::System.Type[] {typeof(int), typeof(string)}, null),
                    SerializeHandler = AppointmentCanceledSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentCanceled>(options, objectInfo);
                // Null means no type-level number rule, so whatever NumberHandling the options
                // define applies.
                jsonTypeInfo.NumberHandling = null;
            }

            // This is set on both paths, including the custom-converter one, so the returned info
            // always points back to this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// The ??= resolves the info through Options only on first read and hands back the cached
        /// instance after that.
        /// </summary>
        public JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentCanceled> AppointmentCanceled => _AppointmentCanceled ??= (JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentCanceled>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentCanceled));

        private JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentAccepted> Create_AppointmentAccepted(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentAccepted>(options, out JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentAccepted> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentAccepted>
                {
                    // Only args[0] is used, matching the single Position 0 entry returned by
                    // AppointmentAcceptedCtorParamInit.
                    ObjectWithParameterizedConstructorCreator = static (object[] args) => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentAccepted(((int)args[0]!)),
                    PropertyMetadataInitializer = _ => AppointmentAcceptedPropInit(options),
                    ConstructorParameterMetadataInitializer = AppointmentAcceptedCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentAccepted).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, new global::System.Type[] {typeof(int)}, null),
                    SerializeHandler = AppointmentAcceptedSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentAccepted>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// The array length of one must equal the number of property entries filled below, or a
        /// null slot is left.
        /// </summary>
        private static JsonPropertyInfo[] AppointmentAcceptedPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[1];

            // A null Converter leaves the int conversion to the options' default; the Setter is
            // given alongside the Getter even though creation runs through the constructor.
            var info0 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentAccepted),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentAccepted)obj).AppoinmentId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentAccepted)obj).AppoinmentId = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AppoinmentId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentAccepted).GetProperty("AppoinmentId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            // This is the only slot filled, and its PropertyName is what a JSON member is matched
            // against when reading.
            properties[0] = JsonMetadataServices.CreatePropertyInfo<int>(options, info0);

            return properties;
        }

        /// <summary>
        /// This handler writes output directly instead of walking the property metadata.
        /// </summary>
        private void AppointmentAcceptedSerializeHandler(Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentAccepted? value)
        {
            if (value is null)
            {
                // A null instance becomes the JSON literal null, with no object braces written.
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // With AppoinmentId equal to 42, the object holds one number member, keyed by the
            // encoded name in PropName_AppoinmentId.
            writer.WriteNumber(PropName_AppoinmentId, value.AppoinmentId);

            writer.WriteEndObject();
        }

        private static JsonParameterInfoValues[]? AppointmentAcceptedCtorParamInit() => new JsonParameterInfoValues[]
        {
            new()
            {
                // This camel-case name binds to the AppoinmentId property, because
                // parameter-to-property matching ignores case. Position 0 ties it to args[0] in
                // the constructor delegate.
                Name = "appoinmentId",
                ParameterType = typeof(int),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
        };
    }
}
#pragma warning restore CS8969
