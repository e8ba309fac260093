/*
 * Describes two message types to System.Text.Json so they can be read and written without
 * reflection-based discovery: constructor parameter lists for CourseImported and
 * CourseRemarksChanged, plus full property metadata and a direct writer for CourseRemarksChanged.
 * The CourseRemarksChanged property caches a JsonTypeInfo fetched through Options.
 * Create_CourseRemarksChanged wires in the property initializer, the constructor parameter
 * initializer and the write handler. Deserialization builds each CourseRemarksChanged through its
 * three-argument constructor, so the parameter list and the creator lambda must keep the same
 * order and types.
 */
#pragma warning disable CS8669 // The annotation for nullable reference types should only be used in code within a '#nullable' annotations context.
#nullable enable
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces.V1;
namespace DrateTo.TeacherStudio.Services
{
    public partial class SerializationJsonContext : JsonSerializerContext
    {
        /// <summary>
        /// Lists the six constructor parameters of CourseImported in constructor order. Position is
        /// the index into the argument array handed to the creator, so reordering these entries
        /// without changing the constructor would feed values into the wrong arguments.
        /// </summary>
        private static JsonParameterInfoValues[] CourseImportedCtorParamInit() => new JsonParameterInfoValues[]
        {
            new JsonParameterInfoValues
            {
                // Parameter names are matched to JSON properties, case-insensitively by default,
                // which is how importCourseId picks up an ImportCourseId value. The int and bool
                // entries are marked non-nullable because those value types cannot hold null.
                Name = "importCourseId", 
                ParameterType = typeof(int), 
                Position = 0, 
                HasDefaultValue = false, 
                DefaultValue = null, 
                IsNullable = false
            }, 
            new JsonParameterInfoValues
            {
                Name = "title", 
                ParameterType = typeof(string), 
                Position = 1, 
                HasDefaultValue = false, 
                DefaultValue = null, 
                IsNullable = true
            }, 
            new JsonParameterInfoValues
            {
                Name = "color", 
                ParameterType = typeof(string), 
                Position = 2, 
                HasDefaultValue = false, 
                DefaultValue = null, 
                IsNullable = true
            }, 
            new JsonParameterInfoValues
            {
                Name = "gradingSystem", 
                ParameterType = typeof(int), 
                Position = 3, 
                HasDefaultValue = false, 
                DefaultValue = null, 
                IsNullable = false
            }, 
            new JsonParameterInfoValues
            {
                Name = "importStudents", 
                ParameterType = typeof(bool), 
                Position = 4, 
                HasDefaultValue = false, 
                DefaultValue = null, 
                IsNullable = false
            }, 
            new JsonParameterInfoValues
            {
                Name = "importGradingTree", 
                ParameterType = typeof(bool), 
                Position = 5, 
                HasDefaultValue = false, 
                DefaultValue = null, 
                IsNullable = false
            }, 
        };

        /// <summary>
        /// Reads the metadata from Options on first access and caches it in the backing field.
        /// Later reads return the cached instance, so metadata is built at most once per context
        /// while the field stays set.
        /// </summary>
        public JsonTypeInfo<DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged> CourseRemarksChanged
        {
            // A concurrent first access can fetch the metadata twice, but both fetches come from
            // the same Options, so whichever result lands in the field is used.
            get => _CourseRemarksChanged ??= (JsonTypeInfo<DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged>)Options.GetTypeInfo(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged));
        }

        /// <summary>
        /// Builds the metadata for CourseRemarksChanged from the options being configured. A
        /// converter registered for this type in the options takes precedence over everything built
        /// here.
        /// </summary>
        private JsonTypeInfo<DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged> Create_CourseRemarksChanged(JsonSerializerOptions options)
        {
            // Returns true when options hold a custom converter for CourseRemarksChanged. In that
            // case the property, constructor and write-handler metadata below is skipped entirely.
            if (!TryGetTypeInfoForRuntimeCustomConverter<DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged>(options, out JsonTypeInfo<DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged> jsonTypeInfo))
            {
                // ObjectCreator is null because there is no parameterless path, so reading JSON
                // always goes through the parameterized creator. That creator casts args[0] and
                // args[1] to int and args[2] to string, matching Position 0 to 2 in
                // CourseRemarksChangedCtorParamInit.
                JsonObjectInfoValues<DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged> objectInfo = new JsonObjectInfoValues<DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged>
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static (object[] args) => new DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged((int)args[0], (int)args[1], (string)args[2]),
                    PropertyMetadataInitializer = _ => CourseRemarksChangedPropInit(options),
                    ConstructorParameterMetadataInitializer = CourseRemarksChangedCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged).GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(int), typeof(int), typeof(string) }, null), SerializeHandler = CourseRemarksChangedSerializeHandler
                };
                // Combines the pieces into the object contract. The property and parameter
                // initializers run later, when the library first needs them.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // A null number handling means the type sets no override, so the setting in
                // options applies.
                jsonTypeInfo.NumberHandling = null;
            }
            // Marks this context as the resolver that produced the metadata, on both the converter
            // path and the object path.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Describes the three public properties in the order they appear in the array. Each entry
        /// pairs a typed getter and setter with the property's C# name; naming policies from
        /// options can change that name.
        /// </summary>
        private static JsonPropertyInfo[] CourseRemarksChangedPropInit(JsonSerializerOptions options)
        {
            // The array size must equal the number of entries filled below, or a slot would stay
            // null.
            JsonPropertyInfo[] properties = new JsonPropertyInfo[3];
            // JsonPropertyName is null because no rename attribute applies, so the C# name is the
            // starting point for the JSON name.
            JsonPropertyInfoValues<int> CourseId = new JsonPropertyInfoValues<int>
            {
                IsProperty = true, 
                IsPublic = true, 
                IsVirtual = false, 
                DeclaringType = typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged), 
                Converter = null, 
                Getter = static obj => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged)obj).CourseId, 
                Setter = static (obj, value) => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged)obj).CourseId = value, 
                IgnoreCondition = null, 
                HasJsonInclude = false, 
                IsExtensionData = false, 
                NumberHandling = null, 
                PropertyName = "CourseId", 
                JsonPropertyName = null, 
                AttributeProviderFactory = static () => typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged).GetProperty("CourseId", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(int), Array.Empty<Type>(), null)
            };
            // Turns the plain description into a JsonPropertyInfo bound to these options.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, CourseId);
            JsonPropertyInfoValues<int> StudentId = new JsonPropertyInfoValues<int>
            {
                IsProperty = true, 
                IsPublic = true, 
                IsVirtual = false, 
                DeclaringType = typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged), 
                Converter = null, 
                Getter = static obj => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged)obj).StudentId, 
                Setter = static (obj, value) => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged)obj).StudentId = value, 
                IgnoreCondition = null, 
                HasJsonInclude = false, 
                IsExtensionData = false, 
                NumberHandling = null, 
                PropertyName = "StudentId", 
                JsonPropertyName = null, 
                AttributeProviderFactory = static () => typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged).GetProperty("StudentId", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(int), Array.Empty<Type>(), null)
            };
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, StudentId);
            // Remarks is the only reference-typed property, so it is the only one that can hold
            // null.
            JsonPropertyInfoValues<string> Remarks = new JsonPropertyInfoValues<string>
            {
                IsProperty = true, 
                IsPublic = true, 
                IsVirtual = false, 
                DeclaringType = typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged), 
                Converter = null, 
                Getter = static obj => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged)obj).Remarks, 
                Setter = static (obj, value) => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged)obj).Remarks = value, 
                IgnoreCondition = null, 
                HasJsonInclude = false, 
                IsExtensionData = false, 
                NumberHandling = null, 
                PropertyName = "Remarks", 
                JsonPropertyName = null, 
                AttributeProviderFactory = static () => typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged).GetProperty("Remarks", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), Array.Empty<Type>(), null)
            };
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, Remarks);
            return properties;
        }

        /// <summary>
        /// Writes a CourseRemarksChanged straight to the writer, without walking the property
        /// metadata. The JSON names come from the PropName_ fields, and the property order matches
        /// CourseRemarksChangedPropInit.
        /// </summary>
        private void CourseRemarksChangedSerializeHandler(Utf8JsonWriter writer, DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged value)
        {
            // A null instance is written as a JSON null literal rather than an empty object.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // For CourseId 3, StudentId 7 and Remarks "late", this writes an object with the
            // number members 3 and 7 and then the string member "late".
            writer.WriteStartObject();
            writer.WriteNumber(PropName_CourseId, value.CourseId);
            writer.WriteNumber(PropName_StudentId, value.StudentId);
            // A null Remarks is written as a JSON null value under its property name; the member
            // is not left out.
            writer.WriteString(PropName_Remarks, value.Remarks);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Lists the three CourseRemarksChanged constructor parameters that the creator lambda in
        /// Create_CourseRemarksChanged reads by index.
        /// </summary>
        private static JsonParameterInfoValues[] CourseRemarksChangedCtorParamInit() => new JsonParameterInfoValues[]
        {
            new JsonParameterInfoValues
            {
                // Under default options, a parameter absent from the JSON receives its type's
                // default, because no default value is recorded here. For example, a missing
                // courseId arrives as 0 and a missing remarks as null.
                Name = "courseId", 
                ParameterType = typeof(int), 
                Position = 0, 
                HasDefaultValue = false, 
                DefaultValue = null, 
                IsNullable = false
            }, 
            new JsonParameterInfoValues
            {
                Name = "studentId", 
                ParameterType = typeof(int), 
                Position = 1, 
                HasDefaultValue = false, 
                DefaultValue = null, 
                IsNullable = false
            }, 
            new JsonParameterInfoValues
            {
                Name = "remarks", 
                ParameterType = typeof(string), 
                Position = 2, 
                HasDefaultValue = false, 
                DefaultValue = null, 
                IsNullable = true
            }, 
        };
    }
}
