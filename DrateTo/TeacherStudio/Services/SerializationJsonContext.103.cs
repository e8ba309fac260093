/*
 * Describes, for System.Text.Json, how the StudentUpdated and TermDeleted messages are written to
 * and read from JSON. Serialize handlers write each object's members straight to a Utf8JsonWriter
 * in a fixed order. The constructor-parameter arrays list the arguments that deserialization
 * passes to each type's constructor. Create_TermDeleted builds TermDeleted's object metadata from
 * its property, constructor and handler pieces. The public type-info properties look that metadata
 * up once through Options and cache it in a backing field.
 */
namespace DrateTo.TeacherStudio.Services
{
    using System;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;

    public partial class SerializationJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        private void StudentUpdatedSerializeHandler(Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentUpdated value)
        {
            // A null message becomes a JSON null literal rather than an empty object.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // Members are written in this fixed order, whatever order a reader expects; nested
            // values go through the helper or type info named on each line.
            writer.WriteNumber(PropName_StudentId, value.StudentId);
            writer.WriteString(PropName_FirstName, value.FirstName);
            writer.WriteString(PropName_LastName, value.LastName);
            writer.WriteString(PropName_Id, value.Id);
            writer.WriteBoolean(PropName_HasBirthday, value.HasBirthday);
            // The property name is written first because the Serialize call below writes only a
            // value, which is the literal null when Birthday has no value.
            writer.WritePropertyName(PropName_Birthday);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Birthday, NullableDateTime);
            writer.WriteString(PropName_Address, value.Address);
            writer.WriteString(PropName_Picture, value.Picture);
            writer.WritePropertyName(PropName_ContactIds);
            // ContactIds has no entry in StudentUpdatedCtorParamInit, so it is not supplied
            // through the constructor when reading.
            ListInt32SerializeHandler(writer, value.ContactIds);
            writer.WritePropertyName(PropName_Gender);
            // Gender is written through its own type info rather than as a raw number, so any
            // converter or settings attached to that metadata apply.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Gender, Gender);
            writer.WriteEndObject();
        }

        private static JsonParameterInfoValues[] StudentUpdatedCtorParamInit() => new JsonParameterInfoValues[]
        {
            new()
            {
                // Position must match the constructor's argument order: entry 0 is studentId,
                // entry 8 is gender. IsNullable is false only for the Int32, Boolean and Gender
                // parameters.
                Name = "studentId",
                ParameterType = typeof(global::System.Int32),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
            new()
            {
                Name = "firstName",
                ParameterType = typeof(string),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true,
            },
            new()
            {
                Name = "lastName",
                ParameterType = typeof(string),
                Position = 2,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true,
            },
            new()
            {
                Name = "id",
                ParameterType = typeof(string),
                Position = 3,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true,
            },
            new()
            {
                Name = "hasBirthday",
                ParameterType = typeof(global::System.Boolean),
                Position = 4,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
            new()
            {
                Name = "birthday",
                ParameterType = typeof(global::System.Nullable<System.DateTime>),
                Position = 5,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true,
            },
            new()
            {
                Name = "address",
                ParameterType = typeof(string),
                Position = 6,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true,
            },
            new()
            {
                Name = "picture",
                ParameterType = typeof(string),
                Position = 7,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true,
            },
            new()
            {
                Name = "gender",
                ParameterType = typeof(global::DrateTo.TeacherStudio.Models.Gender),
                Position = 8,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            }
        };

        /// <summary>
        /// The first read asks Options for the metadata, and ??= stores it so that later reads
        /// reuse the same instance.
        /// </summary>
        public JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TermDeleted> TermDeleted => _TermDeleted ??= (JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TermDeleted>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TermDeleted));

        private JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TermDeleted> Create_TermDeleted(JsonSerializerOptions options)
        {
            // When the helper call returns false, object metadata is assembled below; otherwise
            // the type info it returned is used unchanged.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TermDeleted>(options, out JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TermDeleted> jsonTypeInfo))
            {
                // ObjectCreator is null, so reading must go through the single-Int32 constructor,
                // which receives args[0] as the course id. PropertyMetadataInitializer captures
                // options so the property list is built against the same settings.
                JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TermDeleted> objectInfo = new()
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TermDeleted((global::System.Int32)args[0]),
                    PropertyMetadataInitializer = _ => TermDeletedPropInit(options),
                    ConstructorParameterMetadataInitializer = TermDeletedCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TermDeleted).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, new[] { typeof(global::System.Int32) }, modifiers: null),
                    SerializeHandler = TermDeletedSerializeHandler
                };

                // Setting NumberHandling to null leaves number handling to the setting in
                // JsonSerializerOptions.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            // Both branches tag the result with this context, including type info that came from
            // the runtime-converter path.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static JsonPropertyInfo[] TermDeletedPropInit(JsonSerializerOptions options)
        {
            // The array length is one because TermDeleted exposes one serializable member,
            // CourseId.
            var properties = new JsonPropertyInfo[1];

            // Getter and Setter cast the boxed object back to TermDeleted, so they work only for
            // instances of that type. JsonPropertyName is null, so no explicit JSON name overrides
            // CourseId.
            JsonPropertyInfoValues<global::System.Int32> info0 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TermDeleted),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TermDeleted)obj).CourseId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TermDeleted)obj).CourseId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CourseId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TermDeleted).GetProperty("CourseId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            // The finished property info is tied to options, the same settings the type info uses.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            return properties;
        }

        private void TermDeletedSerializeHandler(Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TermDeleted value)
        {
            // As with StudentUpdated, a null reference produces JSON null.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // Only CourseId is written; a CourseId of 7, for example, gives an object with one
            // member whose number value is 7.
            writer.WriteNumber(PropName_CourseId, value.CourseId);
            writer.WriteEndObject();
        }

        private static JsonParameterInfoValues[] TermDeletedCtorParamInit() => new JsonParameterInfoValues[]
        {
            new()
            {
                // This name must match the constructor's parameter so that incoming JSON can be
                // bound to it; a JSON member with no match is not passed as an argument.
                Name = "courseId",
                ParameterType = typeof(global::System.Int32),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            }
        };

        /// <summary>
        /// Cached on first access in the same way as TermDeleted.
        /// </summary>
        public JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodoListAdded> TodoListAdded => _TodoListAdded ??= (JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodoListAdded>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodoListAdded));
    }
}
