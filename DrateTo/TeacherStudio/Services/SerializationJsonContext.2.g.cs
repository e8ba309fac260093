#nullable disable annotations

namespace DrateTo.TeacherStudio.Services
{
    public partial class SerializationJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext
    {
        private void GradingKeyAddedSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyAdded? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            writer.WriteNumber(PropName_CourseId, value.CourseId);
            writer.WriteString(PropName_GradingSystem, value.GradingSystem);
            writer.WriteString(PropName_Name, value.Name);
            writer.WriteString(PropName_Limits, value.Limits);
            writer.WriteNumber(PropName_MaxPoints, value.MaxPoints);
            writer.WriteBoolean(PropName_UsePercent, value.UsePercent);
            writer.WritePropertyName(PropName_GradingKeyType);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.GradingKeyType, GradingKeyType);
            writer.WriteEndObject();
        }

        private static global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[] GradingKeyAddedCtorParamInit() => [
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
                    Name = "gradingSystem",
                    ParameterType = typeof(string),
                    Position = 1,
                    HasDefaultValue = false,
                    DefaultValue = null,
                    IsNullable = true,
                },
            new()
                {
                    Name = "name",
                    ParameterType = typeof(string),
                    Position = 2,
                    HasDefaultValue = false,
                    DefaultValue = null,
                    IsNullable = true,
                },
            new()
                {
                    Name = "limits",
                    ParameterType = typeof(string),
                    Position = 3,
                    HasDefaultValue = false,
                    DefaultValue = null,
                    IsNullable = true,
                },
            new()
                {
                    Name = "maxPoints",
                    ParameterType = typeof(int),
                    Position = 4,
                    HasDefaultValue = false,
                    DefaultValue = null,
                    IsNullable = false,
                },
            new()
                {
                    Name = "usePercent",
                    ParameterType = typeof(bool),
                    Position = 5,
                    HasDefaultValue = false,
                    DefaultValue = null,
                    IsNullable = false,
                },
            new()
                {
                    Name = "gradingKeyType",
                    ParameterType = typeof(global::DrateTo.TeacherStudio.Models.GradingKeyType),
                    Position = 6,
                    HasDefaultValue = false,
                    DefaultValue = null,
                    IsNullable = false,
                },
        ];

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyChanged> GradingKeyChanged
        {
            get => _GradingKeyChanged ?? (_GradingKeyChanged = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyChanged>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyChanged)));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyChanged> Create_GradingKeyChanged(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyChanged>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyChanged> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyChanged> objectInfo = new()
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyChanged(
                        (int)args[0],
                        (string)args[1],
                        (string)args[2],
                        (int)args[3],
                        (bool)args[4],
                        (global::DrateTo.TeacherStudio.Models.GradingKeyType)args[5]),
                    PropertyMetadataInitializer = _ => GradingKeyChangedPropInit(options),
                    ConstructorParameterMetadataInitializer = GradingKeyChangedCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyChanged).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, new[] { typeof(int), typeof(string), typeof(string), typeof(int), typeof(bool), typeof(global::DrateTo.TeacherStudio.Models.GradingKeyType) }, modifiers: null),
                    SerializeHandler = GradingKeyChangedSerializeHandler,
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyChanged>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
