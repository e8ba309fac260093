/*
 * Describes GradingCriteriaUntilDataModel16 and GradingKey to System.Text.Json so they can be
 * created, filled and written through fixed delegates rather than by discovering their members
 * while the program runs. Each Create_ method builds a JsonTypeInfo. If
 * TryGetTypeInfoForRuntimeCustomConverter returns false, it assembles object metadata from a
 * parameterless constructor, a property initializer that runs only when needed, and a serialize
 * handler. The handler writes each member in a fixed order, using JSON names that are encoded once
 * and cached in static fields, and uses NullableInt32 for the nullable int members. The GradingKey
 * property asks Options for its metadata on first read and keeps the result in _GradingKey.
 */
using DrateTo.TeacherStudio.Models;
using System;
using System.Buffers;
using System.Buffers.Text;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Numerics;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Converters;
using System.Text.Json.Serialization.Metadata;

namespace DrateTo.TeacherStudio.Services
{
    // The options attribute applies the General defaults, which match property names
    // case-sensitively and use no naming policy, registers the two listed custom converters, and
    // turns off indentation, so output is compact JSON on one line. Each JsonSerializable
    // attribute adds one model type that this context can resolve metadata for.
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptionsAttribute(System.Text.Json.Serialization.JsonSerializerDefaults.General, Converters = new global::System.Type[] { typeof(global::DrateTo.Common.CustomJsonBoolConverter),typeof(global::DrateTo.Common.CustomJsonDateTimeConverter),}, WriteIndented = false)]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.Metadata))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.Appointment))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.AppointmentUntilDataModel10))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.AppointmentUntilDataModel11))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.AppointmentUntilDataModel15))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.AppointmentRule))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.AppointmentRuleUntilDataModel10))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.AppointmentRuleUntilDataModel15))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.Attendance))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.AttendanceRemark))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.AttendanceStatus))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.Checklist))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.ChecklistEntry))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.Contact))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.Course))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.CourseUntilDataModel10))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.CourseAncestry))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.CourseMembership))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.Event))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.ExamsDueInAppointment))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.GradingCriteria))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.GradingKey))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.GradingRecord))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.GradingRecordUntilDataModel16))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.GradingRecordUntilDataModel17))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.GradingSystem))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.Holiday))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.RemarkStatus))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.RepetitionType))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.Seat))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.Student))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.StudentUntilDataModel6))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::DrateTo.TeacherStudio.Models.StudentUntilDataModel12))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "9.0.12.26613")]
    
    public partial class ModelSerializerContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        // Backing store for the GradingKey property; it stays null until that property is first
        // read and holds the resolved metadata from then on.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.Models.GradingKey>? _GradingKey;

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16> GradingCriteriaUntilDataModel16 { get; }
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.Models.Metadata> Metadata { get; }
        // The serialize handler passes this metadata when it writes courseFK and
        // gradingcriteriaFK, so each is written as a number when it has a value and as JSON null
        // when it has none.
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int?> NullableInt32 { get; }

        // Returns the metadata the serializer uses to construct, populate and write a
        // GradingCriteriaUntilDataModel16, bound to the options that are passed in.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16> Create_GradingCriteriaUntilDataModel16(global::System.Text.Json.JsonSerializerOptions options)
        {
            // When the call succeeds, the JsonTypeInfo it returns is used as it is and none of the
            // object metadata below is built; only OriginatingResolver is still set on it
            // afterwards.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16> jsonTypeInfo))
            {
                // Deserialization goes through ObjectCreator and the parameterless constructor,
                // because no parameterized creator or constructor-parameter metadata is given. The
                // property initializer captures options and ignores its own argument, so the
                // property list is built only when the library first asks for it.
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16> objectInfo = new()
                {
                    ObjectCreator = () => new global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => GradingCriteriaUntilDataModel16PropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = GradingCriteriaUntilDataModel16SerializeHandler
                };

                // Combines the creator, the property initializer and the direct handler into one
                // object contract tied to these options.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // Null sets no number handling for this type, so number handling falls back to
                // whatever the options specify.
                jsonTypeInfo.NumberHandling = null;
            }
            // Set on both branches, so the returned metadata always names this context as the
            // resolver that produced it.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        // Builds one JsonPropertyInfo for each member the serializer knows about, 8 of them
        // written to JSON plus Level, which is ignored. The array index fixes the order, from
        // courseFK at 0 to id at 8. The PropertyName strings must stay equal to the names the
        // serialize handler writes, or reading and writing would use different JSON keys.
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] GradingCriteriaUntilDataModel16PropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[9];

            // courseFK is an int?, so a JSON null or a missing key leaves it null rather than
            // zero. Getter and setter are static lambdas that cast the boxed instance and touch
            // the member directly.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int?> info0 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).courseFK,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).courseFK = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "courseFK",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16).GetProperty("courseFK", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(int?), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            // Each PropertyName is used as the JSON key as it stands, because JsonPropertyName is
            // null and the General defaults apply no naming policy.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int?>(options, info0);

            // The value! in the setter only silences the nullability warning. A JSON null is still
            // assigned as null at run time.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?> info1 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).gradingsystemFK,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).gradingsystemFK = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "gradingsystemFK",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16).GetProperty("gradingsystemFK", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string?>(options, info1);

            // Same shape as courseFK: a nullable int key, so an absent value and an explicit JSON
            // null both read back as null.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int?> info2 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).gradingcriteriaFK,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).gradingcriteriaFK = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "gradingcriteriaFK",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16).GetProperty("gradingcriteriaFK", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(int?), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int?>(options, info2);

            // title is annotated as non-nullable string, but the setter still stores whatever the
            // reader produced, a null included, through the null-forgiving operator.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info3 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).title,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).title = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "title",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16).GetProperty("title", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info3);

            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info4 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).description,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).description = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "description",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16).GetProperty("description", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info4);

            // weight is a plain int, so the serializer rejects a JSON null for this key with a
            // JsonException, and a missing key leaves the constructor's value.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info5 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).weight,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).weight = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "weight",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16).GetProperty("weight", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(int), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info5);

            // isCategory is a plain bool. It is read through the bool converter the options
            // resolve, and a JSON null is rejected as it is for weight.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool> info6 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).isCategory,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).isCategory = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "isCategory",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16).GetProperty("isCategory", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(options, info6);

            // IgnoreCondition Always with no getter or setter means Level is never read from or
            // written to JSON. It is still listed so the library knows the member exists and
            // deliberately skips it; the handler below writes nothing for it either.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info7 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Level",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16).GetProperty("Level", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(int), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info7);

            // id is declared on Model, so DeclaringType and the casts use Model, and the attribute
            // lookup reflects over Model rather than the derived type.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info8 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.Model),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.Model)obj).id,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.Model)obj).id = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "id",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.Model).GetProperty("id", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(int), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info8);

            // The returned array has exactly 9 entries, and every slot from 0 to 8 is filled
            // above.
            return properties;
        }
        // Writes a GradingCriteriaUntilDataModel16 straight to the writer without going through
        // the per-property metadata. For courseFK 3, gradingsystemFK null, gradingcriteriaFK null,
        // title "A", description "d", weight 2, isCategory false and id 7, it produces
        // {"courseFK":3,"gradingsystemFK":null,"gradingcriteriaFK":null,"title":"A","description":"d","weight":2,"isCategory":false,"id":7}.
        private void GradingCriteriaUntilDataModel16SerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16 value)
        {
            // A null instance becomes the JSON literal null rather than an empty object, and
            // nothing more is written.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // The name is written separately because the value comes from a nested Serialize call,
            // which writes only a value and needs the property name already in place.
            writer.WritePropertyName(PropName_courseFK);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.courseFK, NullableInt32);
            // If the string is null, WriteString writes the key followed by JSON null, so nullable
            // strings need no separate branch.
            writer.WriteString(PropName_gradingsystemFK, value.gradingsystemFK);
            writer.WritePropertyName(PropName_gradingcriteriaFK);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.gradingcriteriaFK, NullableInt32);
            writer.WriteString(PropName_title, value.title);
            writer.WriteString(PropName_description, value.description);
            // Value types are written directly with WriteNumber and WriteBoolean, which skips any
            // converter lookup for them.
            writer.WriteNumber(PropName_weight, value.weight);
            writer.WriteBoolean(PropName_isCategory, value.isCategory);
            writer.WriteNumber(PropName_id, value.id);

            // Each key is written once and in the same order as the property array, Level
            // excepted, so the output always has these 8 keys in this order.
            writer.WriteEndObject();
        }
        // The names are escaped once into JsonEncodedText when the class is first used, so each
        // write copies ready-made bytes instead of escaping the text again. These strings must
        // match the PropertyName values above.
        private static readonly global::System.Text.Json.JsonEncodedText PropName_courseFK = global::System.Text.Json.JsonEncodedText.Encode("courseFK");
        private static readonly global::System.Text.Json.JsonEncodedText PropName_title = global::System.Text.Json.JsonEncodedText.Encode("title");
        private static readonly global::System.Text.Json.JsonEncodedText PropName_description = global::System.Text.Json.JsonEncodedText.Encode("description");
        private static readonly global::System.Text.Json.JsonEncodedText PropName_id = global::System.Text.Json.JsonEncodedText.Encode("id");
        private static readonly global::System.Text.Json.JsonEncodedText PropName_gradingsystemFK = global::System.Text.Json.JsonEncodedText.Encode("gradingsystemFK");
        private static readonly global::System.Text.Json.JsonEncodedText PropName_gradingcriteriaFK = global::System.Text.Json.JsonEncodedText.Encode("gradingcriteriaFK");
        private static readonly global::System.Text.Json.JsonEncodedText PropName_weight = global::System.Text.Json.JsonEncodedText.Encode("weight");
        private static readonly global::System.Text.Json.JsonEncodedText PropName_isCategory = global::System.Text.Json.JsonEncodedText.Encode("isCategory");

        // Lazily resolves GradingKey metadata through Options.GetTypeInfo, so it goes through
        // whatever resolver the options hold. The first result is kept in _GradingKey, and later
        // reads return that cached instance.
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.Models.GradingKey> GradingKey
        {
            // The cast is needed because GetTypeInfo returns the non-generic JsonTypeInfo. It
            // holds as long as the resolver returns metadata typed for GradingKey.
            get => _GradingKey ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.Models.GradingKey>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.Models.GradingKey));
        }

        // Builds GradingKey metadata in the same way as Create_GradingCriteriaUntilDataModel16:
        // creation through the parameterless constructor, a property list built on demand, and a
        // direct serialize handler.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.Models.GradingKey> Create_GradingKey(global::System.Text.Json.JsonSerializerOptions options)
        {
            // When the call returns metadata, the object contract below is skipped and only
            // OriginatingResolver is set on what it returned.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.Models.GradingKey>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.Models.GradingKey> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DrateTo.TeacherStudio.Models.GradingKey> objectInfo = new()
                {
                    ObjectCreator = () => new global::DrateTo.TeacherStudio.Models.GradingKey(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => GradingKeyPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = () => typeof(global::DrateTo.TeacherStudio.Models.GradingKey).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = GradingKeySerializeHandler
                };

                // The contract is created against the options passed in, so the same context can
                // produce separate metadata for different options instances.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }
            // Marks this context as the source of the metadata on both branches before it is
            // handed back.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
