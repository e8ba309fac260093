/*
 * Supplies System.Text.Json serialization metadata for the DemoDataRemoved and EmailAdded types
 * within the SerializationJsonContext resolver. Each Create_ method first checks whether the
 * options carry a custom converter for the type. Only when none is found does it describe the type
 * to JsonMetadataServices with a creator, property setup and serialize handler. The public
 * EmailAdded property caches the resolved metadata after its first lookup through Options.
 */
#nullable enable annotations
#nullable disable warnings

// Suppress warnings about [Obsolete] member usage in generated code.
#pragma warning disable CS0612, CS0618

namespace DrateTo.TeacherStudio.Services
{
    using System;
    using System.Buffers;
    using System.Collections.Immutable;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text.Encodings.Web;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;
    using ServiceInterfaces;
    using ServiceInterfaces.V1;

    public partial class SerializationJsonContext : JsonSerializerContext
    {
        private JsonTypeInfo<DemoDataRemoved> Create_DemoDataRemoved(JsonSerializerOptions options)
        {
            // When a converter for the type is registered on the options, that converter's
            // metadata is used and the object description below is skipped.
            if (!TryGetTypeInfoForRuntimeCustomConverter<DemoDataRemoved>(options, out JsonTypeInfo<DemoDataRemoved> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<DemoDataRemoved>
                {
                    ObjectCreator = () => new DemoDataRemoved(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => DemoDataRemovedPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = () => typeof(DemoDataRemoved).GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, binder: null, Array.Empty<Type>(), null),
                    SerializeHandler = DemoDataRemovedSerializeHandler
                };
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // Null leaves number handling to the options-level setting rather than overriding
                // it for this type.
                jsonTypeInfo.NumberHandling = null;
            }
            // This is set on both paths, so converter-based metadata is also marked as coming from
            // this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// DemoDataRemoved exposes no serialized properties, so the list is empty.
        /// </summary>
        private static JsonPropertyInfo[] DemoDataRemovedPropInit(JsonSerializerOptions options)
            => [];

        private void DemoDataRemovedSerializeHandler(Utf8JsonWriter writer, DemoDataRemoved? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            // With no properties, a non-null instance always serializes as an empty object, {}.
            writer.WriteStartObject();
            writer.WriteEndObject();
        }
        /// <summary>
        /// The first read resolves through Options.GetTypeInfo and stores the result in the field,
        /// and later reads return the cached value.
        /// </summary>
        public JsonTypeInfo<EmailAdded> EmailAdded => _EmailAdded ??= (JsonTypeInfo<EmailAdded>)Options.GetTypeInfo(typeof(EmailAdded));

        private JsonTypeInfo<EmailAdded> Create_EmailAdded(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<EmailAdded>(options, out JsonTypeInfo<EmailAdded> jsonTypeInfo))
            {
                // EmailAdded has no parameterless creator, so deserialization passes the read
                // values to the (int, string, string) constructor. The args array follows
                // constructor parameter order, so args[0] must hold the int.
                var objectInfo = new JsonObjectInfoValues<EmailAdded>
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = args => new EmailAdded((int)args[0], (string)args[1], (string)args[2]),
                    PropertyMetadataInitializer = _ => EmailAddedPropInit(options),
                    ConstructorParameterMetadataInitializer = EmailAddedCtorParamInit,
                    ConstructorAttributeProviderFactory = () => typeof(EmailAdded).GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, binder: null, [typeof(int), typeof(string), typeof(string)], null),
                    SerializeHandler = EmailAddedSerializeHandler
                };
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
#pragma warning restore CS0612, CS0618
