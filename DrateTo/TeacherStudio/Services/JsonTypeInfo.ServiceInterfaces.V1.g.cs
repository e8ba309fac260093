using Avalonia.Media;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces.V1;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Converters;
using System.Text.Json.Serialization.Metadata;

namespace DrateTo.TeacherStudio.Services
{
    public partial class SerializationJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        private static JsonPropertyInfo[] CourseDeletedPropInit(JsonSerializerOptions options)
        {
            JsonPropertyInfo __info0 = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<int>
                {                    
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(CourseDeleted),
                    Converter = null,
                    Getter = static obj => ((CourseDeleted)obj).CourseId,
                    Setter = static (obj, value) => ((CourseDeleted)obj).CourseId = value,
                    IgnoreCondition = null,                    
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,                    
                    PropertyName = "CourseId",
                    JsonPropertyName = null,
                    AttributeProviderFactory = static () => typeof(CourseDeleted).GetProperty("CourseId", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
                });
            JsonPropertyInfo __info1 = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<bool>
                {                    
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(CourseDeleted),
                    Converter = null,
                    Getter = static obj => ((CourseDeleted)obj).DeleteStudents,
                    Setter = static (obj, value) => ((CourseDeleted)obj).DeleteStudents = value,
                    IgnoreCondition = null,                    
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,                    
                    PropertyName = "DeleteStudents",
                    JsonPropertyName = null,
                    AttributeProviderFactory = static () => typeof(CourseDeleted).GetProperty("DeleteStudents", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null),
                });
            return [
                __info0,
                __info1,
            ];
        }

        private void CourseDeletedSerializeHandler(Utf8JsonWriter writer, CourseDeleted? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteNumber(PropName_CourseId, value.CourseId);
            writer.WriteBoolean(PropName_DeleteStudents, value.DeleteStudents);
            writer.WriteEndObject();
        }

        private static JsonParameterInfoValues[] CourseDeletedCtorParamInit() => [
            new()
            {
                Name = "courseId",
                ParameterType = typeof(int),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
            new()
            {
                Name = "deleteStudents",
                ParameterType = typeof(bool),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
        ];

        public JsonTypeInfo<CourseEdited> CourseEdited => _CourseEdited ?? (_CourseEdited = (JsonTypeInfo<CourseEdited>)Options.GetTypeInfo(typeof(CourseEdited)));

        private JsonTypeInfo<CourseEdited> Create_CourseEdited(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<CourseEdited>(options, out JsonTypeInfo<CourseEdited> jsonTypeInfo))
            {
                JsonObjectInfoValues<CourseEdited> objectInfo = new()
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new CourseEdited((int)args[0], (string)args[1], (string)args[2], (string)args[3]),
                    PropertyMetadataInitializer = _ => CourseEditedPropInit(options),
                    ConstructorParameterMetadataInitializer = CourseEditedCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(CourseEdited).GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[]
            {
                        typeof(int),
                        typeof(string),
                        typeof(string),
                        typeof(string),
            }, null),
                    SerializeHandler = CourseEditedSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
