#nullable enable annotations

namespace DrateTo.TeacherStudio.Services
{
    public partial class SerializationJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        private void TodoListAddedSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodoListAdded? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteNumber(PropName_CourseId, value.CourseId);
            writer.WriteNumber(PropName_AppointmentId, value.AppointmentId);
            writer.WriteString(PropName_Title, value.Title);
            writer.WriteString(PropName_DueDate, value.DueDate);
            writer.WriteString(PropName_Todos, value.Todos);
            writer.WriteEndObject();
        }

        private static global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[] TodoListAddedCtorParamInit() => new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[]
        {
            new()
            {
                Name = "courseId",
                ParameterType = typeof(int),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = default,
                IsNullable = false,
            },
            new()
            {
                Name = "appointmentId",
                ParameterType = typeof(int),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = default,
                IsNullable = false,
            },
            new()
            {
                Name = "title",
                ParameterType = typeof(string),
                Position = 2,
                HasDefaultValue = false,
                DefaultValue = default,
                IsNullable = true,
            },
            new()
            {
                Name = "dueDate",
                ParameterType = typeof(global::System.DateTime),
                Position = 3,
                HasDefaultValue = false,
                DefaultValue = default,
                IsNullable = false,
            },
            new()
            {
                Name = "todos",
                ParameterType = typeof(string),
                Position = 4,
                HasDefaultValue = false,
                DefaultValue = default,
                IsNullable = true,
            },
        };
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged> TodosChanged
        {
            get => _TodosChanged ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged> Create_TodosChanged(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged> objectInfo = new()
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged((int)args[0], (string)args[1]),
                    PropertyMetadataInitializer = _ => TodosChangedPropInit(options),
                    ConstructorParameterMetadataInitializer = TodosChangedCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged).GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, new global::System.Type[]{typeof(int), typeof(string)}, modifiers: null),
                    SerializeHandler = TodosChangedSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] TodosChangedPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged)obj).ChecklistId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged)obj).ChecklistId = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ChecklistId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged).GetProperty("ChecklistId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(int), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };

            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged)obj).Todos,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged)obj).Todos = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Todos",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged).GetProperty("Todos", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info1);

            return properties;
        }
        private void TodosChangedSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteNumber(PropName_ChecklistId, value.ChecklistId);
            writer.WriteString(PropName_Todos, value.Todos);
            writer.WriteEndObject();
        }

        private static global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[] TodosChangedCtorParamInit() => new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[]
        {
            new()
            {
                Name = "checklistId",
                ParameterType = typeof(int),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = default,
                IsNullable = false,
            },
            new()
            {
                Name = "todos",
                ParameterType = typeof(string),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = default,
                IsNullable = true,
            },
        };
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IList<int>> IListInt32
        {
            get => _IListInt32 ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IList<int>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.IList<int>));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IList<int>> Create_IListInt32(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.IList<int>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IList<int>> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.IList<int>> collectionInfo = new()
                {
                    ObjectCreator = null,
                    SerializeHandler = IListInt32SerializeHandler,
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateIListInfo<global::System.Collections.Generic.IList<int>, int>(options, collectionInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
