/*
 * Describes to System.Text.Json how to read and write GradingSchemeChanged, and lazily exposes the
 * type info for HolidaysChanged. Create_GradingSchemeChanged builds the type metadata from three
 * static helpers. GradingSchemeChangedPropInit supplies the two property descriptors.
 * GradingSchemeChangedCtorParamInit supplies the matching constructor parameters.
 * GradingSchemeChangedSerializeHandler writes an instance straight to a Utf8JsonWriter. The
 * constructor lambda's argument indices, the parameter positions and the property order all have
 * to stay aligned, or values would land in the wrong constructor slot.
 */
#nullable enable
#pragma warning disable CS0162 // Unreachable code
#pragma warning disable CS0219 // Variable assigned but never used
#pragma warning disable IL2057 // Unrecognized value passed to the parameter of method 'System.Type.GetType(String)'. It's not possible to guarantee the availability of the target type.

namespace DrateTo.TeacherStudio.Services
{
    using System;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Converters;
    using System.Text.Json.Serialization.Metadata;

    public partial class SerializationJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged> Create_GradingSchemeChanged(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged> jsonTypeInfo))
            {
                // ObjectCreator is null, so reading cannot use a parameterless constructor. The
                // reader gathers both values first, then calls the two-argument constructor with
                // args[0] as the course id and args[1] as the enum. These are the slots given by
                // Position in GradingSchemeChangedCtorParamInit.
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged> objectInfo = new()
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged((int)args[0],(global::DrateTo.TeacherStudio.Models.GradingSystemEnum)args[1]),
                    PropertyMetadataInitializer = _ => GradingSchemeChangedPropInit(options),
                    ConstructorParameterMetadataInitializer = GradingSchemeChangedCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged).GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, new global::System.Type[] {typeof(int), typeof(global::DrateTo.TeacherStudio.Models.GradingSystemEnum)}, modifiers: null),
                    SerializeHandler = GradingSchemeChangedSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged>(options, objectInfo);
                // A null NumberHandling leaves this type on whatever number handling the options
                // define.
                jsonTypeInfo.NumberHandling = null;
            }

            // Marks this context as the resolver that produced the info, including when a runtime
            // converter supplied it.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] GradingSchemeChangedPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The size of 2 must equal the number of descriptors filled in below; a third property
            // needs both a larger array and a new slot.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

            // PropertyName is "CourseId" and JsonPropertyName is null, so no attribute renames it.
            // The getter and setter cast the boxed object back to GradingSchemeChanged before
            // touching the property.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info0 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged)obj).CourseId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged)obj).CourseId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CourseId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged).GetProperty("CourseId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder : null, returnType : typeof(int), types : global::System.Array.Empty<global::System.Type>(), modifiers : null),
            };
            // Each descriptor is turned into a typed property info bound to the same options, so
            // converters and naming come from those options.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info0);

            // The Converter is null here as well, so the enum's conversion is resolved from the
            // options rather than fixed on this property.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::DrateTo.TeacherStudio.Models.GradingSystemEnum> info1 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged)obj).GradingSystemEnum,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged)obj).GradingSystemEnum = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "GradingSystemEnum",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged).GetProperty("GradingSystemEnum", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder : null, returnType : typeof(global::DrateTo.TeacherStudio.Models.GradingSystemEnum), types : global::System.Array.Empty<global::System.Type>(), modifiers : null),
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::DrateTo.TeacherStudio.Models.GradingSystemEnum>(options, info1);

            return properties;
        }

        /// <summary>
        /// Writes an instance directly, without walking the property metadata. A null value becomes
        /// a JSON null token and nothing else is written.
        /// </summary>
        private void GradingSchemeChangedSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // CourseId is written as a plain JSON number under its pre-built property name.
            writer.WriteNumber(PropName_CourseId, value.CourseId);
            writer.WritePropertyName(PropName_GradingSystemEnum);
            // The enum value is routed through the GradingSystemEnum type info, so that info's
            // converter decides its JSON form rather than this handler.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.GradingSystemEnum, GradingSystemEnum);
            writer.WriteEndObject();
        }

        private static global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[] GradingSchemeChangedCtorParamInit() => new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[]
        {
            new()
            {
                // HasDefaultValue is false and IsNullable is false for both parameters, since
                // neither parameter declares a default and both are value types.
                Name = "courseId",
                ParameterType = typeof(int),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false
            },
            new()
            {
                Name = "gradingSystemEnum",
                ParameterType = typeof(global::DrateTo.TeacherStudio.Models.GradingSystemEnum),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false
            }
        };

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.HolidaysChanged> HolidaysChanged
        {
            // The first read resolves the info through Options.GetTypeInfo and caches it in
            // _HolidaysChanged; later reads return the cached instance. If two threads read at
            // once, both may resolve it, and the last write wins.
            get => _HolidaysChanged ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.HolidaysChanged>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.HolidaysChanged));
        }
    }
}
