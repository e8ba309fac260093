/*
 * Supplies System.Text.Json source-generated metadata for two message types, OneNotePageRemoved
 * and PhoneAdded, inside one part of a partial serializer context. Property initializers build one
 * JsonPropertyInfo per property, with static getter and setter lambdas, so reading and writing
 * members needs no reflection. Constructor-parameter initializers describe the parameterized
 * constructor that deserialization calls. The OneNotePageRemoved serialize handler writes JSON
 * straight to a Utf8JsonWriter. The public PhoneAdded property resolves its contract lazily
 * through Options and caches it in a field, and Create_PhoneAdded builds that contract unless a
 * runtime custom converter supplies one.
 */
using System;
using System.Collections.Immutable;
using System.Reflection;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Converters;
using System.Text.Json.Serialization.Metadata;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces.V1;
using System.Text.Json;
namespace DrateTo.TeacherStudio.Services
{
    public partial class SerializationJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] OneNotePageRemovedPropInit(JsonSerializerOptions options)
        {
            // One slot, because OneNotePageRemoved exposes only AppointmentId to the serializer;
            // the array length must equal the number of infoN entries stored below.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[1];
            // Converter is null, so the options' default int converter handles the value;
            // AttributeProviderFactory defers the reflection lookup until someone asks for the
            // property's attributes.
            var info0 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.OneNotePageRemoved),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.OneNotePageRemoved)obj).AppointmentId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.OneNotePageRemoved)obj).AppointmentId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AppointmentId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.OneNotePageRemoved).GetProperty("AppointmentId", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<Type>(), null),
            };
            // CreatePropertyInfo binds the descriptor to these options; the index is the
            // property's position in the contract.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info0);
            return properties;
        }
        /// <summary>
        /// Fast-path writer that emits the object without going through per-property metadata, so
        /// it must write the same members the property initializer declares.
        /// </summary>
        private void OneNotePageRemovedSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.OneNotePageRemoved value)
        {
            // A null instance becomes the JSON literal null instead of an empty object.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // For AppointmentId = 42 this produces {"AppointmentId":42}, using the stored name
            // field as the key.
            writer.WriteNumber(PropName_AppointmentId, value.AppointmentId);
            writer.WriteEndObject();
        }
        private static JsonParameterInfoValues[] OneNotePageRemovedCtorParamInit() => new JsonParameterInfoValues[]
        {
            new()
            {
                // The camel-case name still binds to the AppointmentId property, because
                // System.Text.Json matches constructor parameters to properties
                // case-insensitively.
                Name = "appointmentId",
                ParameterType = typeof(int),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
        };
        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded> PhoneAdded
        {
            // The null-coalescing assignment caches the first lookup; it takes no lock, so
            // concurrent first calls may each fetch the contract, and the last write stays.
            get => _PhoneAdded ?? (_PhoneAdded = (JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded)));
        }

        private JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded> Create_PhoneAdded(JsonSerializerOptions options)
        {
            // When the helper returns true, its jsonTypeInfo is used as is and the object metadata
            // below is skipped; either way the resolver is set afterwards.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded>(options, out JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded>
                {
                    // No parameterless creator is given, so deserialization always builds
                    // PhoneAdded through the three-argument constructor. The args indices 0, 1 and
                    // 2 must line up with the positions in the constructor-parameter metadata, and
                    // the casts to int, string and string must match their types.
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded((int)args[0], (string)args[1], (string)args[2]),
                    PropertyMetadataInitializer = _ => PhoneAddedPropInit(options),
                    ConstructorParameterMetadataInitializer = PhoneAddedCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded).GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[]{typeof(int), typeof(string), typeof(string)}, null),
                    SerializeHandler = PhoneAddedSerializeHandler
                };

                // Combines the creator, property and constructor descriptions into one contract
                // for PhoneAdded.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded>(options, objectInfo);
                // Leaves number handling unset at the type level, so no type-specific override
                // applies.
                jsonTypeInfo.NumberHandling = null;
            }

            // Records this context as the resolver that produced the contract, including when the
            // info came from a custom converter.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        private static JsonPropertyInfo[] PhoneAddedPropInit(JsonSerializerOptions options)
        {
            // Three slots for StudentId, Name and Phone, filled in that order; the order decides
            // the sequence of properties in the contract.
            var properties = new JsonPropertyInfo[3];
            var info0 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded)obj).StudentId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded)obj).StudentId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "StudentId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded).GetProperty("StudentId", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<Type>(), null),
            };
            // StudentId uses the default int handling, because both Converter and NumberHandling
            // are null.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info0);
            // Name is a string read and written through direct lambdas; IgnoreCondition null means
            // the options' ignore policy decides whether a null Name is written.
            var info1 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded)obj).Name,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded)obj).Name = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Name",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded).GetProperty("Name", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<Type>(), null),
            };
            // Stored at index 1, after StudentId and before Phone.
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
            // Phone follows the same shape as Name, and its reflection lookup asks for a
            // string-typed instance property with no index parameters.
            var info2 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded)obj).Phone,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded)obj).Phone = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Phone",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded).GetProperty("Phone", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<Type>(), null),
            };
            // The last slot fills the array, so every entry is set when the array is returned.
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info2);
            return properties;
        }
    }
}
