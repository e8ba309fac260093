#nullable disable
namespace DrateTo.TeacherStudio.Services {
    public partial class SerializationJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.NewGradeAtAppointmentAdded> _NewGradeAtAppointmentAdded;

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.NewGradeAtAppointmentAdded> NewGradeAtAppointmentAdded
        {
            get => _NewGradeAtAppointmentAdded ??= Create_NewGradeAtAppointmentAdded(Options);
        }
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.NewGradeAtAppointmentAdded> Create_NewGradeAtAppointmentAdded(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.NewGradeAtAppointmentAdded>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.NewGradeAtAppointmentAdded> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.NewGradeAtAppointmentAdded> objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.NewGradeAtAppointmentAdded>()
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.NewGradeAtAppointmentAdded((int)args[0], (int)args[1], (global::System.Collections.Generic.List<int>)args[2], (int)args[3], (string)args[4], (bool)args[5], (int)args[6], (int)args[7], (int)args[8]),
                    PropertyMetadataInitializer = _ => NewGradeAtAppointmentAddedPropInit(options),
                    ConstructorParameterMetadataInitializer = NewGradeAtAppointmentAddedCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.NewGradeAtAppointmentAdded).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, [typeof(int),typeof(int),typeof(global::System.Collections.Generic.List<int>),typeof(int),typeof(string),typeof(bool),typeof(int),typeof(int),typeof(int),], null),
                    SerializeHandler = NewGradeAtAppointmentAddedSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
