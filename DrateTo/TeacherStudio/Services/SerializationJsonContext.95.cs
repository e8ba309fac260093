/*
 * Supplies System.Text.Json contract metadata and direct writers for the StudentImported,
 * StudentJoinedCourse and StudentLeftCourse event types within the SerializationJsonContext
 * partial class. For StudentJoinedCourse, Create_StudentJoinedCourse builds one JsonTypeInfo from
 * three parts. StudentJoinedCoursePropInit supplies the property accessors,
 * StudentJoinedCourseCtorParamInit supplies the constructor parameters used when reading, and
 * StudentJoinedCourseSerializeHandler is the writer. Both serialize handlers take their property
 * names from the class's shared PropName_ fields rather than from literal strings. The public
 * type-info properties fetch metadata through Options once and then reuse the cached instance.
 */
#nullable enable annotations
#nullable disable warnings

// Suppress warnings about [Obsolete] member usage in generated code.
#pragma warning disable CS0612, CS0618

namespace DrateTo.TeacherStudio.Services
{
    using DrateTo.TeacherStudio.ServiceInterfaces;
    using DrateTo.TeacherStudio.ServiceInterfaces.V1;
    using System;
    using System.Collections.Immutable;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;

    public partial class SerializationJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Writes a StudentImported as one flat JSON object with nine members. CourseId is written
        /// as a number and the other eight as strings. The member order here differs from the
        /// constructor's parameter positions, for example studentId is position 3 but is written
        /// sixth. That is harmless because reading binds parameters by name, not by order in the
        /// JSON.
        /// </summary>
        private void StudentImportedSerializeHandler(Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported? value)
        {
            // A null instance becomes the JSON literal null rather than an empty object, so the
            // caller always gets a complete value written.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            writer.WriteNumber(PropName_CourseId, value.CourseId);
            // For a null string, WriteString emits the property with a JSON null value rather than
            // skipping it, so every key appears in the output.
            writer.WriteString(PropName_FirstName, value.FirstName);
            writer.WriteString(PropName_LastName, value.LastName);
            writer.WriteString(PropName_Birthday, value.Birthday);
            writer.WriteString(PropName_Address, value.Address);
            writer.WriteString(PropName_StudentId, value.StudentId);
            writer.WriteString(PropName_Phone, value.Phone);
            writer.WriteString(PropName_Email, value.Email);
            writer.WriteString(PropName_Gender, value.Gender);

            writer.WriteEndObject();
        }

        /// <summary>
        /// Describes the nine StudentImported constructor parameters for deserialization. Each
        /// Position is the index into the argument array handed to the object creator, so it must
        /// match the constructor's own parameter order.
        /// </summary>
        private static JsonParameterInfoValues[] StudentImportedCtorParamInit() => new JsonParameterInfoValues[]
        {
            new JsonParameterInfoValues
            {
                // courseId is the only entry with IsNullable false, because it is an int. The
                // eight string parameters all accept null.
                Name = "courseId",
                ParameterType = typeof(int),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false
            },
            new JsonParameterInfoValues
            {
                Name = "firstName",
                ParameterType = typeof(string),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true
            },
            new JsonParameterInfoValues
            {
                Name = "lastName",
                ParameterType = typeof(string),
                Position = 2,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true
            },
            new JsonParameterInfoValues
            {
                Name = "studentId",
                ParameterType = typeof(string),
                Position = 3,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true
            },
            new JsonParameterInfoValues
            {
                Name = "birthday",
                ParameterType = typeof(string),
                Position = 4,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true
            },
            new JsonParameterInfoValues
            {
                Name = "address",
                ParameterType = typeof(string),
                Position = 5,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true
            },
            new JsonParameterInfoValues
            {
                Name = "phone",
                ParameterType = typeof(string),
                Position = 6,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true
            },
            new JsonParameterInfoValues
            {
                Name = "email",
                ParameterType = typeof(string),
                Position = 7,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true
            },
            new JsonParameterInfoValues
            {
                Name = "gender",
                ParameterType = typeof(string),
                Position = 8,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true
            }
        };

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse> StudentJoinedCourse { get { return _StudentJoinedCourse ?? (_StudentJoinedCourse = (JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse>)(object)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse))); } }

        /// <summary>
        /// Builds the metadata for StudentJoinedCourse, either from a converter registered in the
        /// options or from the object description below. In both cases this context is recorded as
        /// the source.
        /// </summary>
        private JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse> Create_StudentJoinedCourse(JsonSerializerOptions options)
        {
            // If the options carry a custom converter for this type, this call fills jsonTypeInfo
            // from it and the object description below is skipped entirely.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse>(options, out JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse> jsonTypeInfo))
            {
                // ObjectCreator is null, so there is no parameterless path and reading always goes
                // through the two-int constructor. args[0] is studentId and args[1] is courseId,
                // matching Position 0 and 1 in StudentJoinedCourseCtorParamInit. Swapping either
                // side alone would swap the two ids silently.
                JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse> objectInfo = new()
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse((int)args[0], (int)args[1]),
                    PropertyMetadataInitializer = _ => StudentJoinedCoursePropInit(options),
                    ConstructorParameterMetadataInitializer = StudentJoinedCourseCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, new global::System.Type[]{typeof(int), typeof(int)}, null),
                    SerializeHandler = StudentJoinedCourseSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // A null NumberHandling sets no override for this type, so the number handling
                // configured in the options applies.
                jsonTypeInfo.NumberHandling = null;
            }
            // Set after the if on both branches, so converter-based metadata is also tagged as
            // coming from this resolver.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Creates the two property descriptors, StudentId then CourseId. Their getters and setters
        /// cast the boxed object back to StudentJoinedCourse, so they must only ever receive
        /// instances of that type.
        /// </summary>
        private static JsonPropertyInfo[] StudentJoinedCoursePropInit(JsonSerializerOptions options)
        {
            // The array size must equal the number of descriptors filled below. An index without a
            // descriptor would leave a null entry.
            var properties = new JsonPropertyInfo[2];
            var info0 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse)obj).StudentId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse)obj).StudentId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "StudentId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse).GetProperty("StudentId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            // CreatePropertyInfo binds the descriptor to these options. A null Converter means the
            // int converter is resolved from the options.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            var info1 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse)obj).CourseId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse)obj).CourseId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "CourseId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse).GetProperty("CourseId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            // CourseId takes the second slot, after StudentId, which fixes the order of the
            // properties within this metadata.
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

            return properties;
        }

        /// <summary>
        /// Direct writer for StudentJoinedCourse. Given StudentId 7 and CourseId 12, it writes an
        /// object holding the StudentId key with value 7, followed by the CourseId key with value
        /// 12.
        /// </summary>
        private void StudentJoinedCourseSerializeHandler(Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse? value)
        {
            // A null value writes JSON null and returns before WriteStartObject, so no unbalanced
            // object is left open.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            // Both members are ints, so each is written with WriteNumber and no per-member null
            // case exists.
            writer.WriteNumber(PropName_StudentId, value.StudentId);
            writer.WriteNumber(PropName_CourseId, value.CourseId);

            writer.WriteEndObject();
        }

        /// <summary>
        /// Gives the deserializer the two int parameters of the StudentJoinedCourse constructor.
        /// The order here is the order in which the creator reads args.
        /// </summary>
        private static JsonParameterInfoValues[] StudentJoinedCourseCtorParamInit() => new JsonParameterInfoValues[]
        {
            new JsonParameterInfoValues
            {
                // Neither parameter has a default value, and IsNullable is false for both because
                // they are value types.
                Name = "studentId",
                ParameterType = typeof(int),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false
            },
            new JsonParameterInfoValues
            {
                Name = "courseId",
                ParameterType = typeof(int),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false
            }
        };

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentLeftCourse> StudentLeftCourse { get { return _StudentLeftCourse ?? (_StudentLeftCourse = (JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentLeftCourse>)(object)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentLeftCourse))); } }
    }
}
