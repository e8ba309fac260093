/*
 * Describes the NewStudentJoinedCourse event to System.Text.Json through explicit getters, setters
 * and constructor data, as one part of SerializationJsonContext. NewStudentJoinedCoursePropInit
 * builds the four property descriptors used for metadata-driven reading and writing.
 * NewStudentJoinedCourseSerializeHandler writes the same four values straight to a Utf8JsonWriter.
 * NewStudentJoinedCourseCtorParamInit lists the constructor parameters the serializer fills when
 * it creates an event from JSON. The OneNotePageChanged property hands out a type info that is
 * resolved through the context's options and then cached.
 */
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces.V1;
using System;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using GenderValue = DrateTo.TeacherStudio.Models.Gender;
using NewStudentJoinedCourseEvent = DrateTo.TeacherStudio.ServiceInterfaces.V1.NewStudentJoinedCourse;
using OneNotePageChangedEvent = DrateTo.TeacherStudio.ServiceInterfaces.V1.OneNotePageChanged;

namespace DrateTo.TeacherStudio.Services
{
    public partial class SerializationJsonContext : JsonSerializerContext
    {
        /// <summary>
        /// Builds one descriptor per property, in the order CourseId, FirstName, LastName, Gender.
        /// Each getter and setter casts the boxed object to the event type, so handing them any
        /// other object throws InvalidCastException.
        /// </summary>
        private static JsonPropertyInfo[] NewStudentJoinedCoursePropInit(JsonSerializerOptions options)
        {
            // The array size must equal the number of descriptors stored below, or a slot is left
            // null.
            var properties = new JsonPropertyInfo[4];

            // JsonPropertyName is null, so the JSON name is taken from PropertyName after any
            // naming policy set in options. The attribute provider finds the property by
            // reflection only when its factory is invoked.
            var info0 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(NewStudentJoinedCourseEvent),
                Converter = null,
                Getter = static static_obj => ((NewStudentJoinedCourseEvent)static_obj).CourseId,
                Setter = static (static_obj, value) => ((NewStudentJoinedCourseEvent)static_obj).CourseId = value,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "CourseId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(NewStudentJoinedCourseEvent).GetProperty("CourseId", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(int), Type.EmptyTypes, null)
            };
            properties[0] = JsonMetadataServices.CreatePropertyInfo<int>(options, info0);

            var info1 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(NewStudentJoinedCourseEvent),
                Converter = null,
                Getter = static_obj => ((NewStudentJoinedCourseEvent)static_obj).FirstName,
                Setter = static (static_obj, value) => ((NewStudentJoinedCourseEvent)static_obj).FirstName = value,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "FirstName",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(NewStudentJoinedCourseEvent).GetProperty("FirstName", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), Type.EmptyTypes, null)
            };
            properties[1] = JsonMetadataServices.CreatePropertyInfo<string>(options, info1);

            var info2 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(NewStudentJoinedCourseEvent),
                Converter = null,
                Getter = static_obj => ((NewStudentJoinedCourseEvent)static_obj).LastName,
                Setter = static (static_obj, value) => ((NewStudentJoinedCourseEvent)static_obj).LastName = value,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "LastName",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(NewStudentJoinedCourseEvent).GetProperty("LastName", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), Type.EmptyTypes, null)
            };
            properties[2] = JsonMetadataServices.CreatePropertyInfo<string>(options, info2);

            // Converter is null, so the converter for GenderValue is resolved from the options
            // rather than fixed here.
            var info3 = new JsonPropertyInfoValues<GenderValue>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(NewStudentJoinedCourseEvent),
                Converter = null,
                Getter = static_obj => ((NewStudentJoinedCourseEvent)static_obj).Gender,
                Setter = static (static_obj, value) => ((NewStudentJoinedCourseEvent)static_obj).Gender = value,
                IgnoreCondition = default(JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(JsonNumberHandling?),
                PropertyName = "Gender",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(NewStudentJoinedCourseEvent).GetProperty("Gender", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(GenderValue), Type.EmptyTypes, null)
            };
            properties[3] = JsonMetadataServices.CreatePropertyInfo<GenderValue>(options, info3);

            return properties;
        }

        /// <summary>
        /// Writes the event as one JSON object with its properties in a fixed order, without going
        /// through the descriptors above. A null event is written as the JSON literal null and
        /// nothing else.
        /// </summary>
        private void NewStudentJoinedCourseSerializeHandler(Utf8JsonWriter writer, NewStudentJoinedCourseEvent? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            // Names come from the PropName_ fields, not from the descriptors' PropertyName values,
            // so both must be changed together when a property is renamed.
            writer.WriteNumber(PropName_CourseId, value.CourseId);
            writer.WriteString(PropName_FirstName, value.FirstName);
            writer.WriteString(PropName_LastName, value.LastName);
            // Gender is written in two steps: the name first, then the value serialized through
            // the context's Gender type info, which decides how the value appears.
            writer.WritePropertyName(PropName_Gender);
            JsonSerializer.Serialize(writer, value.Gender, Gender);

            writer.WriteEndObject();
        }

        /// <summary>
        /// Positions follow the constructor's parameter order, which differs from the property
        /// order; firstName is 0 while CourseId is the first property. When reading
        /// {"CourseId":7,"FirstName":"Ana",...}, the 7 is matched to courseId by name and passed as
        /// argument 2. None has a default value, and courseId and gender are marked not nullable,
        /// so a JSON null cannot be passed for them.
        /// </summary>
        private static JsonParameterInfoValues[] NewStudentJoinedCourseCtorParamInit() => new JsonParameterInfoValues[]
        {
            new JsonParameterInfoValues
            {
                Name = "firstName",
                ParameterType = typeof(string),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true
            },
            new JsonParameterInfoValues
            {
                Name = "lastName",
                ParameterType = typeof(string),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true
            },
            new JsonParameterInfoValues
            {
                Name = "courseId",
                ParameterType = typeof(int),
                Position = 2,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false
            },
            new JsonParameterInfoValues
            {
                Name = "gender",
                ParameterType = typeof(GenderValue),
                Position = 3,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false
            }
        };

        /// <summary>
        /// The first read calls Options.GetTypeInfo and stores the result in _OneNotePageChanged,
        /// and later reads return the stored instance. The cast requires the options to return the
        /// generic type info for exactly this event type.
        /// </summary>
        public JsonTypeInfo<OneNotePageChangedEvent> OneNotePageChanged =>
            _OneNotePageChanged ?? (_OneNotePageChanged = (JsonTypeInfo<OneNotePageChangedEvent>)Options.GetTypeInfo(typeof(OneNotePageChangedEvent)));
    }
}
