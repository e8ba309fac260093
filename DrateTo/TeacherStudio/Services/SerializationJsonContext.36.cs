/*
 * Supplies System.Text.Json metadata and direct writers for two checklist message types so they
 * can be serialized without runtime reflection. ChecklistAdded gets a writer that emits its three
 * members in a fixed order, plus a constructor-parameter table that maps JSON names to argument
 * positions. ChecklistChanged is exposed as a lazily cached JsonTypeInfo that Options resolves
 * through this context into Create_ChecklistChanged. That method combines a three-argument
 * constructor creator, per-property metadata and the direct writer, unless the options already
 * supply a custom converter for the type. Written property names come from the PropName_ fields
 * shared across the context.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces.V1;

namespace DrateTo.TeacherStudio.Services;

public partial class SerializationJsonContext : JsonSerializerContext
{
    /// <summary>
    /// Writes the members directly rather than walking property metadata, so the output order is
    /// always CourseId, Title, DueDate; a null instance becomes a JSON null instead of an empty
    /// object.
    /// </summary>
    private void ChecklistAddedSerializeHandler(Utf8JsonWriter writer, ChecklistAdded? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();
        writer.WriteNumber(PropName_CourseId, value.CourseId);
        writer.WriteString(PropName_Title, value.Title);
        // WriteString with a DateTime emits the value as ISO 8601 text, so DueDate appears as a
        // JSON string rather than a number.
        writer.WriteString(PropName_DueDate,
            (global::System.DateTime)value.DueDate);

        writer.WriteEndObject();
    }

    /// <summary>
    /// Position must match the constructor's argument order, and each Name is what incoming JSON
    /// keys are matched against. Only title is nullable, so a JSON null is accepted for it, while
    /// courseId and dueDate cannot take null.
    /// </summary>
    private static JsonParameterInfoValues[] ChecklistAddedCtorParamInit() => new JsonParameterInfoValues[]
    {
        new()
        {
            Name = "courseId",
            ParameterType = typeof(int),
            Position = 0,
            HasDefaultValue = false,
            DefaultValue = null,
            IsNullable = false
        },
        new()
        {
            Name = "title",
            ParameterType = typeof(string),
            Position = 1,
            HasDefaultValue = false,
            DefaultValue = null,
            IsNullable = true
        },
        new()
        {
            Name = "dueDate",
            ParameterType = typeof(DateTime),
            Position = 2,
            HasDefaultValue = false,
            DefaultValue = null,
            IsNullable = false
        }
    };

    /// <summary>
    /// The first read asks Options for the type info, which routes back into this context's
    /// resolver; the ??= stores the result so later reads reuse the same instance.
    /// </summary>
    public JsonTypeInfo<ChecklistChanged> ChecklistChanged
    {
        get => _ChecklistChanged ??=
            (JsonTypeInfo<ChecklistChanged>)Options.GetTypeInfo(typeof(ChecklistChanged))!;
    }

    private JsonTypeInfo<ChecklistChanged> Create_ChecklistChanged(JsonSerializerOptions options)
    {
        // When the options carry a runtime converter for ChecklistChanged, that converter's info
        // is used as-is and none of the metadata below is built.
        if (!TryGetTypeInfoForRuntimeCustomConverter<ChecklistChanged>(options, out JsonTypeInfo<ChecklistChanged> jsonTypeInfo))
        {
            // ObjectCreator is null, so deserialization must go through the constructor; args
            // arrives in parameter order, e.g. args[2] is cast to DateTime? and may be null.
            JsonObjectInfoValues<ChecklistChanged> objectInfo = new()
            {
                ObjectCreator = null,
                ObjectWithParameterizedConstructorCreator = (object[] args) => new ChecklistChanged((int)args[0], (string?)args[1], (DateTime?)args[2]),
                PropertyMetadataInitializer = _ => ChecklistChangedPropInit(options),
                ConstructorParameterMetadataInitializer = ChecklistChangedCtorParamInit,
                ConstructorAttributeProviderFactory = static () => typeof(ChecklistChanged).GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new Type[]{typeof(int), typeof(string), typeof(DateTime?)}, null),
                SerializeHandler = ChecklistChangedSerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<ChecklistChanged>(options, objectInfo);
            // Null leaves number handling to whatever the options specify.
            jsonTypeInfo.NumberHandling = null;
        }

        // Set in both branches, so even converter-supplied info is marked as coming from this
        // context.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    private static JsonPropertyInfo[] ChecklistChangedPropInit(JsonSerializerOptions options)
    {
        // The array length must equal the number of entries filled below, which is three.
        var properties = new JsonPropertyInfo[3];

        // JsonPropertyName is null, so the CLR name CheckListId is used, subject to any naming
        // policy in the options.
        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ChecklistChanged),
            Converter = null,
            Getter = static obj => ((ChecklistChanged)obj).CheckListId,
            Setter = static (obj, value) => ((ChecklistChanged)obj).CheckListId = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "CheckListId",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ChecklistChanged).GetProperty("CheckListId", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), Type.EmptyTypes, null)
        });
        properties[1] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<string?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ChecklistChanged),
            Converter = null,
            Getter = static obj => ((ChecklistChanged)obj).Title,
            Setter = static (obj, value) => ((ChecklistChanged)obj).Title = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Title",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ChecklistChanged).GetProperty("Title", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(string), Type.EmptyTypes, null)
        });
        // DueDate is nullable here, unlike the non-nullable dueDate in ChecklistAdded's
        // constructor table.
        properties[2] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<DateTime?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ChecklistChanged),
            Converter = null,
            Getter = static obj => ((ChecklistChanged)obj).DueDate,
            Setter = static (obj, value) => ((ChecklistChanged)obj).DueDate = value!,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "DueDate",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(ChecklistChanged).GetProperty("DueDate", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(DateTime?), Type.EmptyTypes, null)
        });

        return properties;
    }

    /// <summary>
    /// Differs from ChecklistAdded's writer in how DueDate is emitted: it goes through the
    /// NullableDateTime type info, so a missing date is written as null.
    /// </summary>
    private void ChecklistChangedSerializeHandler(Utf8JsonWriter writer, ChecklistChanged? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();
        writer.WriteNumber(PropName_CheckListId, value.CheckListId);
        writer.WriteString(PropName_Title, value.Title);
        // The name must be written before delegating the value, because Serialize writes only the
        // value token at the writer's current position; a null DueDate yields "DueDate": null.
        writer.WritePropertyName(PropName_DueDate);
        JsonSerializer.Serialize(writer, value.DueDate, NullableDateTime);
        writer.WriteEndObject();
    }
}
