/*
 * Supplies System.Text.Json metadata for the GenderChanged and GradeAdded types, describing how
 * each is built from JSON through its parameterized constructor, how its properties are read and
 * written, and how GenderChanged is written directly to a Utf8JsonWriter. Each Create_ method
 * first defers to any converter registered in the options at runtime and otherwise assembles
 * object info from the property, constructor-parameter and serialize-handler pieces. Every
 * resolved type info is stamped with this context as its originating resolver. The public
 * GradeAdded property caches the resolved info after its first lookup through Options.
 */
#pragma warning disable CS9113 // Parameter is unread.

using System;

// ReSharper disable RedundantNameQualifier

namespace DrateTo.TeacherStudio.Services
{
    public partial class SerializationJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged> Create_GenderChanged(global::System.Text.Json.JsonSerializerOptions options)
        {
            // If the options carry a runtime converter for GenderChanged, that converter-backed
            // info is returned as is and none of the object metadata below is built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged> objectInfo = new()
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged(((int)args[0]!), ((global::DrateTo.TeacherStudio.Models.Gender)args[1]!)),
                    PropertyMetadataInitializer = _ => GenderChangedPropInit(options),
                    ConstructorParameterMetadataInitializer = GenderChangedCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, new global::System.Type[] { typeof(int), typeof(global::DrateTo.TeacherStudio.Models.Gender) }, modifiers: null),
                    SerializeHandler = GenderChangedSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged>(options, objectInfo);
                // Null leaves number handling to whatever the options specify rather than
                // overriding it per type.
                jsonTypeInfo.NumberHandling = null;
            }

            // Set on both paths, including the runtime-converter one, so the info always reports
            // this context as its source.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] GenderChangedPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The array length must equal the number of properties filled below; each slot index
            // is fixed by the assignments that follow.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged)obj).StudentId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged)obj).StudentId = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "StudentId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged).GetProperty("StudentId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(int), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };

            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::DrateTo.TeacherStudio.Models.Gender>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged)obj).Gender,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged)obj).Gender = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Gender",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged).GetProperty("Gender", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(global::DrateTo.TeacherStudio.Models.Gender), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::DrateTo.TeacherStudio.Models.Gender>(options, info1);

            return properties;
        }

        private void GenderChangedSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged? value)
        {
            // A null instance becomes a JSON null literal instead of an empty object.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // StudentId is an int, so it is written directly as a number token under the pre-built
            // property name.
            writer.WriteNumber(PropName_StudentId, value.StudentId);
            // The name is written first so that the nested Serialize call below emits only the
            // value for it.
            writer.WritePropertyName(PropName_Gender);
            // Gender is delegated to the context's Gender type info, so its converter and options
            // decide whether it appears as a number or a string.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Gender, Gender);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Parameter names are matched to JSON properties when reading, so studentId pairs with
        /// StudentId; Position values fix the args order consumed by the constructor delegate.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[]? GenderChangedCtorParamInit() => new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[]
            {
                new()
                {
                    Name = "studentId",
                    ParameterType = typeof(int),
                    Position = 0,
                    HasDefaultValue = false,
                    DefaultValue = null,
                    IsNullable = false
                },
                new()
                {
                    Name = "gender",
                    ParameterType = typeof(global::DrateTo.TeacherStudio.Models.Gender),
                    Position = 1,
                    HasDefaultValue = false,
                    DefaultValue = null,
                    IsNullable = false
                }
            };

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeAdded> GradeAdded
        {
            // The first get resolves the info through Options, which can route back to
            // Create_GradeAdded, and stores it in _GradeAdded; later gets return the cached
            // instance.
            get => _GradeAdded ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeAdded>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeAdded));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeAdded> Create_GradeAdded(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeAdded>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeAdded> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeAdded> objectInfo = new()
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeAdded(((global::DrateTo.TeacherStudio.Models.GradingSystemEnum)args[0]!), ((int)args[1]!), ((string)args[2]!), ((string)args[3]!), ((int)args[4]!)),
                    PropertyMetadataInitializer = _ => GradeAddedPropInit(options),
                    ConstructorParameterMetadataInitializer = GradeAddedCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeAdded).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, new global::System.Type[] { typeof(global::DrateTo.TeacherStudio.Models.GradingSystemEnum), typeof(int), typeof(string), typeof(string), typeof(int) }, modifiers: null),
                    SerializeHandler = GradeAddedSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeAdded>(options, objectInfo);
                // As with GenderChanged, number handling is left to the options.
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
