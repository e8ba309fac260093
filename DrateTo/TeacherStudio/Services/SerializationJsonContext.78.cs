/*
 * Builds System.Text.Json metadata for LessonPreparationsChanged and LessonsAdded, so that the
 * serializer can read and write them through prebuilt delegates rather than by discovering members
 * at run time. Each Create_ method first defers to a converter registered at run time. Otherwise
 * it assembles object info from four parts: a constructor delegate, property initializers,
 * constructor parameter metadata and a direct serialize handler. Reading goes through the
 * parameterized constructor, with arguments ordered by parameter position. Writing uses the
 * handler, which emits the properties in a fixed order.
 */
#pragma warning disable MA0048 // File name must match the type it contains

using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces.V1;

namespace DrateTo.TeacherStudio.Services;

public partial class SerializationJsonContext
{
    private JsonTypeInfo<LessonPreparationsChanged> Create_LessonPreparationsChanged(JsonSerializerOptions options)
    {
        // When the options supply a custom converter for this type, that type info is used as it
        // is and none of the object metadata below is built.
        if (!TryGetTypeInfoForRuntimeCustomConverter<LessonPreparationsChanged>(options, out JsonTypeInfo<LessonPreparationsChanged> jsonTypeInfo))
        {
            // ObjectCreator is null, so there is no parameterless path; args[0] and args[1] arrive
            // in the Position order declared in LessonPreparationsChangedCtorParamInit (int
            // appointmentId, then string preparations), and changing either side alone breaks the
            // casts.
            JsonObjectInfoValues<LessonPreparationsChanged> objectInfo = new JsonObjectInfoValues<LessonPreparationsChanged>
            {
                ObjectCreator = null,
                ObjectWithParameterizedConstructorCreator = args => new LessonPreparationsChanged((int)args[0], (string)args[1]),
                PropertyMetadataInitializer = _ => LessonPreparationsChangedPropInit(options),
                ConstructorParameterMetadataInitializer = LessonPreparationsChangedCtorParamInit,
                ConstructorAttributeProviderFactory = static () => typeof(LessonPreparationsChanged).GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, [typeof(int), typeof(string)], null),
                SerializeHandler = LessonPreparationsChangedSerializeHandler
            };
            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
            // A null NumberHandling lets the setting on the options decide how numbers are read
            // and written for this type.
            jsonTypeInfo.NumberHandling = null;
        }
        // This runs on both branches, so even converter-backed type info reports this context as
        // its resolver.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
    private static JsonPropertyInfo[] LessonPreparationsChangedPropInit(JsonSerializerOptions options)
    {
        // The array is sized for exactly the two properties filled below; adding a property means
        // growing it and adding an index.
        JsonPropertyInfo[] properties = new JsonPropertyInfo[2];
        JsonPropertyInfoValues<int> info0 = new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(LessonPreparationsChanged),
            Converter = null,
            Getter = static obj => ((LessonPreparationsChanged)obj).AppointmentId,
            Setter = static (obj, value) => ((LessonPreparationsChanged)obj).AppointmentId = value,
            IgnoreCondition = default(JsonIgnoreCondition?),
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default(JsonNumberHandling?),
            PropertyName = "AppointmentId",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(LessonPreparationsChanged).GetProperty("AppointmentId", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(int), Type.EmptyTypes, null),
        };
        properties[0] = JsonMetadataServices.CreatePropertyInfo<int>(options, info0);
        // Preparations is declared as a nullable string, so a JSON null can be read into it and
        // written from it.
        JsonPropertyInfoValues<string?> info1 = new JsonPropertyInfoValues<string?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(LessonPreparationsChanged),
            Converter = null,
            Getter = static obj => ((LessonPreparationsChanged)obj).Preparations,
            Setter = static (obj, value) => ((LessonPreparationsChanged)obj).Preparations = value,
            IgnoreCondition = default(JsonIgnoreCondition?),
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default(JsonNumberHandling?),
            PropertyName = "Preparations",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(LessonPreparationsChanged).GetProperty("Preparations", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), Type.EmptyTypes, null),
        };
        properties[1] = JsonMetadataServices.CreatePropertyInfo<string?>(options, info1);
        return properties;
    }
    
    /// <summary>
    /// The fast path writes AppointmentId, then Preparations; a null instance becomes a JSON null
    /// rather than an empty object.
    /// </summary>
    private void LessonPreparationsChangedSerializeHandler(Utf8JsonWriter writer, LessonPreparationsChanged? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }
        writer.WriteStartObject();
        writer.WriteNumber(PropName_AppointmentId, value.AppointmentId);
        // Utf8JsonWriter writes a JSON null here when Preparations is null, so the property is
        // still present in the output.
        writer.WriteString(PropName_Preparations, value.Preparations);
        writer.WriteEndObject();
    }
    
    /// <summary>
    /// System.Text.Json binds these names to JSON properties without regard to case, so
    /// "appointmentId" fills from AppointmentId; only preparations is marked nullable, so JSON null
    /// is accepted for it.
    /// </summary>
    private static JsonParameterInfoValues[] LessonPreparationsChangedCtorParamInit() => [
        new()
        {
            Name = "appointmentId",
            ParameterType = typeof(int),
            Position = 0,
            HasDefaultValue = false,
            DefaultValue = null,
            IsNullable = false
        },
        new()
        {
            Name = "preparations",
            ParameterType = typeof(string),
            Position = 1,
            HasDefaultValue = false,
            DefaultValue = null,
            IsNullable = true
        }
    ];
    
    /// <summary>
    /// The first access resolves the type info through Options and stores it in _LessonsAdded;
    /// later reads return the stored instance.
    /// </summary>
    public JsonTypeInfo<LessonsAdded> LessonsAdded => _LessonsAdded ??= (JsonTypeInfo<LessonsAdded>)Options.GetTypeInfo(typeof(LessonsAdded));

    private JsonTypeInfo<LessonsAdded> Create_LessonsAdded(JsonSerializerOptions options)
    {
        // The same converter check as for LessonPreparationsChanged comes first, so a registered
        // converter replaces all of the object metadata below.
        if (!TryGetTypeInfoForRuntimeCustomConverter<LessonsAdded>(options, out JsonTypeInfo<LessonsAdded> jsonTypeInfo))
        {
            // The eight constructor arguments are cast by index in the order int, string,
            // DateTime, DateTime, TimeSpan, TimeSpan, AppointmentRuleRepetitionEnum, bool, and
            // that order must match the positions in LessonsAddedCtorParamInit and the
            // GetConstructor signature.
            JsonObjectInfoValues<LessonsAdded> objectInfo = new JsonObjectInfoValues<LessonsAdded>
            {
                ObjectCreator = null,
                ObjectWithParameterizedConstructorCreator = args => new LessonsAdded((int)args[0], (string)args[1], (DateTime)args[2], (DateTime)args[3], (TimeSpan)args[4], (TimeSpan)args[5], (AppointmentRuleRepetitionEnum)args[6], (bool)args[7]),
                PropertyMetadataInitializer = _ => LessonsAddedPropInit(options),
                ConstructorParameterMetadataInitializer = LessonsAddedCtorParamInit,
                ConstructorAttributeProviderFactory = static () => typeof(LessonsAdded).GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, [typeof(int), typeof(string), typeof(DateTime), typeof(DateTime), typeof(TimeSpan), typeof(TimeSpan), typeof(AppointmentRuleRepetitionEnum), typeof(bool)], null),
                SerializeHandler = LessonsAddedSerializeHandler
            };
            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
            jsonTypeInfo.NumberHandling = null;
        }
        // Set on both paths, as in Create_LessonPreparationsChanged.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
}
