namespace DrateTo.TeacherStudio.Services
{
    using System;
    using System.Text.Encodings.Web;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;
    using System.Buffers;
    using System.Collections.Generic;
    using AOT = global::System.Diagnostics.CodeAnalysis;

    public partial class SerializationJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        private static JsonPropertyInfo[] StudentsDeletedPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[1];

            properties[0] = JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<int>?>(options, new JsonPropertyInfoValues<global::System.Collections.Generic.List<int>?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsDeleted),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsDeleted)obj).StudentIds,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsDeleted)obj).StudentIds = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "StudentIds",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsDeleted).GetProperty("StudentIds", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Collections.Generic.List<int>), global::System.Array.Empty<global::System.Type>(), null),
            });

            return properties;
        }

        [AOT::UnconditionalSuppressMessage("ReflectionAccess", "IL2026:RequiresUnreferencedCode",
            Justification = "Getter/Setter delegates are statically referenced")]
        [AOT::UnconditionalSuppressMessage("ReflectionAccess", "IL3050:RequiresDynamicCode",
            Justification = "Getter/Setter delegates are statically referenced")]
        private void StudentsDeletedSerializeHandler(Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsDeleted? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WritePropertyName(PropName_StudentIds);
            this.ListInt32SerializeHandler(writer, value.StudentIds);

            writer.WriteEndObject();
        }

        private static JsonParameterInfoValues[] StudentsDeletedCtorParamInit() => new JsonParameterInfoValues[]
        {
            new()
            {
                Name = "studentIds",
                ParameterType = typeof(global::System.Collections.Generic.List<int>),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true,
            }
        };

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded> StudentsToCourseAdded => _StudentsToCourseAdded ?? (_StudentsToCourseAdded = (JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded)));

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded> Create_StudentsToCourseAdded(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded>(options, out JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded>
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded((int)args[0], (global::System.Collections.Generic.List<int>)args[1])!,
                    PropertyMetadataInitializer = _ => StudentsToCourseAddedPropInit(options),
                    ConstructorParameterMetadataInitializer = StudentsToCourseAddedCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, new global::System.Type[] { typeof(int), typeof(global::System.Collections.Generic.List<int>) }, null),
                    SerializeHandler = StudentsToCourseAddedSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }


        private static JsonPropertyInfo[] StudentsToCourseAddedPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[2];

            properties[0] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded)obj).CourseId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded)obj).CourseId = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "CourseId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded).GetProperty("CourseId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            });

            properties[1] = JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<int>?>(options, new JsonPropertyInfoValues<global::System.Collections.Generic.List<int>?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded)obj).StudentIds,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded)obj).StudentIds = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "StudentIds",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded).GetProperty("StudentIds", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Collections.Generic.List<int>), global::System.Array.Empty<global::System.Type>(), null),
            });

            return properties;
        }

        [AOT::UnconditionalSuppressMessage("ReflectionAccess", "IL2026:RequiresUnreferencedCode",
            Justification = "Getter/Setter delegates are statically referenced")]
        [AOT::UnconditionalSuppressMessage("ReflectionAccess", "IL3050:RequiresDynamicCode",
            Justification = "Getter/Setter delegates are statically referenced")]
        private void StudentsToCourseAddedSerializeHandler(Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteNumber(PropName_CourseId, value.CourseId);
            writer.WritePropertyName(PropName_StudentIds);
            this.ListInt32SerializeHandler(writer, value.StudentIds);

            writer.WriteEndObject();
        }
    }
}
