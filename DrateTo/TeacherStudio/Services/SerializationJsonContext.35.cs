/*
 * Builds System.Text.Json source-generated metadata for two event types: BirthdayDeleted, with one
 * int StudentId, and ChecklistAdded, with int CourseId, string Title and DateTime DueDate. For
 * ChecklistAdded, Create_ChecklistAdded puts together four pieces into one JsonTypeInfo: a creator
 * that calls the three-argument constructor, a property initializer that runs when first needed,
 * constructor parameter metadata, and a fast-path serialize handler. The public ChecklistAdded
 * property resolves that info once through Options and caches it in _ChecklistAdded.
 * BirthdayDeleted supplies matching pieces: property metadata, a hand-written writer and
 * constructor parameter metadata.
 */
#pragma warning disable

namespace DrateTo.TeacherStudio.Services
{
    using System;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;

    /// <summary>
    /// The JsonSerializerContext responsible for supporting ahead-of-time (AOT) compilation for JSON (de-)serialization of the domain events.
    /// </summary>
    public partial class SerializationJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Returns a one-element array describing StudentId. The getter and setter lambdas cast the
        /// boxed object to BirthdayDeleted, so they must only receive that type. With Converter
        /// null, the int converter comes from the options. With JsonPropertyName null, the JSON
        /// name is derived from PropertyName.
        /// </summary>
        private static JsonPropertyInfo[] BirthdayDeletedPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[1];
            var info0 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted),
                Converter = null,
                Getter = static (obj) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted)obj).StudentId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted)obj).StudentId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "StudentId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted).GetProperty("StudentId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<Type>(), null),
            };
            // Binding to options here lets per-options settings such as the naming policy shape
            // the property.
            properties[0] = JsonMetadataServices.CreatePropertyInfo<int>(options, info0);

            return properties;
        }

        /// <summary>
        /// Fast-path writer that skips per-property metadata. A null event becomes a JSON null
        /// literal, not an empty object. A non-null one becomes an object with exactly one number
        /// member, using the shared PropName_StudentId name.
        /// </summary>
        private void BirthdayDeletedSerializeHandler(Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // StudentId is an int, so WriteNumber emits a plain JSON integer; for StudentId 7 the
            // member value is 7.
            writer.WriteNumber(PropName_StudentId, value.StudentId);

            writer.WriteEndObject();
        }

        /// <summary>
        /// Describes the single constructor parameter used during deserialization. The name
        /// studentId is matched to the StudentId property without regard to case. Position 0 means
        /// its value arrives in args[0].
        /// </summary>
        private static JsonParameterInfoValues[] BirthdayDeletedCtorParamInit() => new JsonParameterInfoValues[]
        {
            new JsonParameterInfoValues
            {
                Name = "studentId",
                ParameterType = typeof(int),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
        };

        /// <summary>
        /// The first read resolves the info through Options.GetTypeInfo and stores it; later reads
        /// return the stored instance through ??=.
        /// </summary>
        public JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded> ChecklistAdded
        {
            get => _ChecklistAdded ??= (JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded));
        }

        /// <summary>
        /// Produces the ChecklistAdded metadata for the given options, or takes the info a runtime
        /// custom converter provides.
        /// </summary>
        private JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded> Create_ChecklistAdded(JsonSerializerOptions options)
        {
            // When options carry a custom converter for ChecklistAdded, that info is used and none
            // of the metadata below is built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded>(options, out JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded>
                {
                    // With ObjectCreator null, deserialization goes through
                    // ObjectWithParameterizedConstructorCreator. That creator casts args[0],
                    // args[1] and args[2] to int, string and DateTime. This order must match the
                    // Position values in ChecklistAddedCtorParamInit, or the casts would fail or
                    // swap values.
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static (args) => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded((int)args[0], (string)args[1], (global::System.DateTime)args[2]),
                    PropertyMetadataInitializer = (_) => ChecklistAddedPropInit(options),
                    ConstructorParameterMetadataInitializer = ChecklistAddedCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, new Type[]{typeof(int), typeof(string), typeof(global::System.DateTime), }, null),
                    SerializeHandler = ChecklistAddedSerializeHandler
                };

                // The property initializer is passed as a lambda, so ChecklistAddedPropInit runs
                // only when the serializer first asks for properties, not here.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded>(options, objectInfo);
                // Leaving NumberHandling at default adds no type-level override, so numbers follow
                // the options setting.
                jsonTypeInfo.NumberHandling = default;
            }

            // Set on both paths, including the custom-converter one, so the info always reports
            // this context as its source.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Returns three entries, indexed 0 to 2 as CourseId, Title and DueDate. Each entry pairs a
        /// typed getter and setter with the reflection lookup used for its attributes. Converters
        /// are resolved from options, because none is given here.
        /// </summary>
        private static JsonPropertyInfo[] ChecklistAddedPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[3];
            var info0 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded),
                Converter = null,
                Getter = static (obj) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded)obj).CourseId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded)obj).CourseId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "CourseId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded).GetProperty("CourseId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<Type>(), null),
            };
            properties[0] = JsonMetadataServices.CreatePropertyInfo<int>(options, info0);
            // Title is a string, so unlike the two value-type members it can carry null; no ignore
            // condition is set, so null is written out as JSON null.
            var info1 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded),
                Converter = null,
                Getter = static (obj) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded)obj).Title,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded)obj).Title = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Title",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded).GetProperty("Title", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<Type>(), null),
            };
            properties[1] = JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
            // DueDate uses the DateTime converter from options, so the text format is whatever
            // that converter writes.
            var info2 = new JsonPropertyInfoValues<global::System.DateTime>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded),
                Converter = null,
                Getter = static (obj) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded)obj).DueDate,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded)obj).DueDate = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "DueDate",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded).GetProperty("DueDate", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.DateTime), global::System.Array.Empty<Type>(), null),
            };
            // The slot index only places the entry in the array; the match to the constructor
            // comes from the parameter metadata, not from this index.
            properties[2] = JsonMetadataServices.CreatePropertyInfo<global::System.DateTime>(options, info2);

            // The array length of 3 must cover every filled slot; a larger length would leave null
            // entries.
            return properties;
        }
    }
}
