/*
 * Builds the System.Text.Json metadata that lets this serializer context read and write the
 * GradeDeleted and GradeOverwritten records without reflection-based discovery. Each Create_
 * method first checks whether the options supply a runtime custom converter for the type; only
 * when none exists does it assemble object metadata. That metadata is wired to the
 * constructor-based creator, the property initializer, the constructor parameter initializer and a
 * direct-write serialize handler. Either way the resulting type info is stamped with this context
 * as its originating resolver before being returned.
 */
#pragma warning disable CS8618, CS0162, CS8625

namespace DrateTo.TeacherStudio.Services;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces.V1;

public partial class SerializationJsonContext : JsonSerializerContext, IJsonTypeInfoResolver {
    private JsonTypeInfo<DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeDeleted> Create_GradeDeleted(JsonSerializerOptions options)
    {
        // When a converter registered at runtime in the options handles GradeDeleted, its type
        // info is used as is and none of the generated metadata below is built.
        if (!TryGetTypeInfoForRuntimeCustomConverter<DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeDeleted>(options, out JsonTypeInfo<DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeDeleted> jsonTypeInfo))
        {
            JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeDeleted> objectInfo = new()
            {
                ObjectCreator = null,
                ObjectWithParameterizedConstructorCreator = static args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeDeleted((int)args[0]),
                PropertyMetadataInitializer = _ => GradeDeletedPropInit(options),
                ConstructorParameterMetadataInitializer = GradeDeletedCtorParamInit,
                ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeDeleted).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, new global::System.Type[] { typeof(int) }, null),
                SerializeHandler = GradeDeletedSerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeDeleted>(options, objectInfo);
            // Null leaves number handling to the options instead of overriding it for this type.
            jsonTypeInfo.NumberHandling = null;
        }
        // This is set on both the converter path and the metadata path.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    private static JsonPropertyInfo[] GradeDeletedPropInit(JsonSerializerOptions options)
    {
        // The array has exactly one slot because GradingRecordId is the only member described.
        var properties = new JsonPropertyInfo[1];
        var info0 = new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeDeleted),
            Converter = null,
            Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeDeleted)obj).GradingRecordId,
            Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeDeleted)obj).GradingRecordId = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "GradingRecordId",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeDeleted).GetProperty("GradingRecordId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
        };
        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
        return properties;
    }

    /// <summary>
    /// This is a fast path that writes JSON directly instead of walking property metadata. The
    /// output is an object whose single numeric member is named by PropName_GradingRecordId.
    /// </summary>
    private void GradeDeletedSerializeHandler(Utf8JsonWriter writer, DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeDeleted? value)
    {
        // A null instance is written as a JSON null literal rather than as an empty object.
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }
        writer.WriteStartObject();
        writer.WriteNumber(PropName_GradingRecordId, ((DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeDeleted)value).GradingRecordId);
        writer.WriteEndObject();
    }

    private static JsonParameterInfoValues[] GradeDeletedCtorParamInit() => new JsonParameterInfoValues[]
    {
        new()
        {
            // The serializer matches constructor parameters to properties by name without regard
            // to case, so this parameter binds to the GradingRecordId property.
            Name = "gradingRecordId",
            ParameterType = typeof(int),
            Position = 0,
            HasDefaultValue = false,
            DefaultValue = null,
            IsNullable = false,
        }
    };

    /// <summary>
    /// The type info is resolved through Options.GetTypeInfo on first access and cached in the
    /// backing field by ??=. Later reads return the cached instance.
    /// </summary>
    public JsonTypeInfo<DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeOverwritten> GradeOverwritten => _GradeOverwritten ??= (JsonTypeInfo<DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeOverwritten>)Options.GetTypeInfo(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeOverwritten));
    private JsonTypeInfo<DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeOverwritten> Create_GradeOverwritten(JsonSerializerOptions options)
    {
        // As with GradeDeleted, a runtime custom converter in the options takes precedence over
        // generated metadata.
        if (!TryGetTypeInfoForRuntimeCustomConverter<DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeOverwritten>(options, out JsonTypeInfo<DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeOverwritten> jsonTypeInfo))
        {
            JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeOverwritten> objectInfo = new()
            {
                ObjectCreator = null,
                ObjectWithParameterizedConstructorCreator = static args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeOverwritten((int)args[0], (int)args[1], (int?)args[2], (string)args[3]),
                PropertyMetadataInitializer = _ => GradeOverwrittenPropInit(options),
                ConstructorParameterMetadataInitializer = GradeOverwrittenCtorParamInit,
                ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeOverwritten).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, new global::System.Type[] { typeof(int), typeof(int), typeof(int?), typeof(string) }, null),
                SerializeHandler = GradeOverwrittenSerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeOverwritten>(options, objectInfo);
            jsonTypeInfo.NumberHandling = null;
        }
        // Whichever path produced the info, it records this context as its source.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
}
