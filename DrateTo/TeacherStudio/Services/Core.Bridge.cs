/*
 * Describes to System.Text.Json, by hand-built metadata rather than runtime reflection, how to
 * read and write two message types: ContactsDeleted with a single integer StudentId, and
 * CourseAdded with Title, Color and GradingSystem. The serializer asks for a type's metadata (the
 * CourseAdded property goes through Options.GetTypeInfo), and Create_CourseAdded supplies it from
 * the property and constructor-parameter initializers. Property arrays are built only when the
 * serializer invokes PropertyMetadataInitializer. Resulting type infos are stamped with this
 * context as their resolver.
 */
namespace DrateTo.TeacherStudio.Services {
    using System;
    using System.Text.Json;
    using System.Text.Json.Serialization;
#pragma warning disable IL2026
#pragma warning disable IL3050
    public partial class SerializationJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds the metadata for ContactsDeleted's only serialized member, so the returned array
        /// always has exactly one entry.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] ContactsDeletedPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[1];
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ContactsDeleted),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ContactsDeleted)obj).StudentId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ContactsDeleted)obj).StudentId = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "StudentId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ContactsDeleted).GetProperty("StudentId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            });
            return properties;
        }

        /// <summary>
        /// Fast write path for ContactsDeleted: writes a null token for a null reference, otherwise
        /// an object with one numeric member, e.g. {"StudentId":42}.
        /// </summary>
        private void ContactsDeletedSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ContactsDeleted value)
        {
            // The cast to object makes this a plain reference check, so no == operator overload on
            // the type can change the outcome.
            if ((object)value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // The member name comes from PropName_StudentId rather than a string literal.
            writer.WriteNumber(PropName_StudentId, value.StudentId);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Describes the one constructor argument; it has no default value, so the constructor
        /// always receives an int for it.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[] ContactsDeletedCtorParamInit() => new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[]
        {
            new()
            {
                // The camel-cased parameter name is paired with the StudentId property by the
                // serializer's case-insensitive match of constructor parameters to properties.
                Name = "studentId",
                ParameterType = typeof(int),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
        };

        /// <summary>
        /// The first access resolves the type info through Options and keeps it in _CourseAdded;
        /// later accesses return that cached instance.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded> CourseAdded => _CourseAdded ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded));

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded> Create_CourseAdded(global::System.Text.Json.JsonSerializerOptions options)
        {
            // If the options carry a converter registered at runtime for CourseAdded, the type
            // info built around it is used and the object metadata below is skipped.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded>
                {
                    // With no parameterless creator, reading CourseAdded always goes through the
                    // three-argument constructor.
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded((string)args[0], (string)args[1], (int)args[2]),
                    PropertyMetadataInitializer = _ => CourseAddedPropInit(options),
                    ConstructorParameterMetadataInitializer = CourseAddedCtorParamInit,
                    ConstructorAttributeProviderFactory = () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, new global::System.Type[] { typeof(string), typeof(string), typeof(int) }, null),
                    SerializeHandler = CourseAddedSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // Clearing number handling leaves numeric members to follow the setting in the
                // options.
                jsonTypeInfo.NumberHandling = null;
            }

            // Both branches reach this line, so any type info returned is tied to this context as
            // the resolver that produced it.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Builds metadata for CourseAdded's three serialized properties; the array order Title,
        /// Color, GradingSystem is the order they are listed to the serializer.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CourseAddedPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Fixed at three slots, one per property assigned below; adding a property means
            // growing this size too.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[3];
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded)obj).Title,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded)obj).Title = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Title",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded).GetProperty("Title", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            });
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded)obj).Color,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded)obj).Color = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Color",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded).GetProperty("Color", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            });
            // GradingSystem is an int, so it uses the int variant of CreatePropertyInfo, unlike
            // the two string properties above.
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded)obj).GradingSystem,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded)obj).GradingSystem = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "GradingSystem",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded).GetProperty("GradingSystem", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            });
            // Returns the filled array.
            return properties;
        }
    }
}
