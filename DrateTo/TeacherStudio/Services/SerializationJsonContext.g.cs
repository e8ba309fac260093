using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Converters;
using System.Text.Json.Serialization.Metadata;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces.V1;
#nullable disable
namespace DrateTo.TeacherStudio.Services
{
    /// <summary>
    /// Source generated JsonSerializerContext for the following root types:
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.CommandEvent"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseImported"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.NewStudentJoinedCourse"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentDeleted"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseDeleted"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseEdited"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseHidden"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseShown"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentLeftCourse"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseContinued"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.TermDeleted"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AddressChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.EmailChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.EmailAdded"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.ContactsDeleted"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.ContactDeleted"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.ContactChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentPictureChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentPictureDeleted"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsDeleted"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.CoursesDeleted"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentUpdated"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonsAdded"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsAdded"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentDeleted"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDeleted"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleDeleted"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentDayChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleDayChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDayChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentLocationChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleLocationChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsLocationChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentTimeChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTimeChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsTimeChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentTitleDescriptionChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTitleDescriptionChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsTitleDescriptionChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentCanceled"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentAccepted"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.OneNotePageChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.OneNotePageRemoved"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPlanUpdated"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPlansOfCoursePostponed"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPlansOfCoursePreponed"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPlansOfDateRangePostponed"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRescheduled"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AdhocLessonCreated"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPreparationsChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentIsDoubleChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleIsDoubleChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentIsBlockingLessonsChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleIsBlockingLessonsChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.DaysCanceled"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.DaysAccepted"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.HolidaysChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeAdded"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryMoved"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyAdded"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyDeleted"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.HomeworkMissingChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.MaterialIsMissingChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceRemarkToggled"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.NewGradeAtDateAdded"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeContinued"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.NewGradeAtAppointmentAdded"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceRemarkAdded"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceRemarkRemoved"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceRemarkUpdated"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceUpdated"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceMinutesLateChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.BatchGradingPrepared"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeOverwritten"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeCalculated"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.GradePointsChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeRemarkChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.MissingAttendancesCreated"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.AdditionalStudentsGraded"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingDeleted"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeDeleted"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusDeleted"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusAdded"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarkUpdated"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRemarkUpdated"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistRemoved"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.TodoListAdded"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsAddedToChecklist"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistEntryRemarkChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistChanged"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistEntryChecked"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistEntryRemoved"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.SeatingPlanUpdated"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.PicturesOptimized"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.DemoDataRemoved"/>
    /// <br/>
    /// <xref href="DrateTo.TeacherStudio.ServiceInterfaces.V1.FixDatabase"/>
    /// </summary>
    public partial class SerializationJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged> Create_BirthdayChanged(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged>(options, out JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged> jsonTypeInfo))
            {
                JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged> objectInfo = new()
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged((int)args[0], (global::System.DateTime)args[1]),
                    PropertyMetadataInitializer = _ => BirthdayChangedPropInit(options),
                    ConstructorParameterMetadataInitializer = static () => BirthdayChangedCtorParamInit(),
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged).GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, new global::System.Type[] { typeof(int), typeof(global::System.DateTime), }, null),
                    SerializeHandler = BirthdayChangedSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] BirthdayChangedPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[2];
            var info0 = new JsonPropertyInfoValues<int>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged)obj).StudentId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged)obj).StudentId = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "StudentId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged).GetProperty("StudentId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[0] = JsonMetadataServices.CreatePropertyInfo<int>(options, info0);

            var info1 = new JsonPropertyInfoValues<global::System.DateTime>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged)obj).Birthday,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged)obj).Birthday = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Birthday",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged).GetProperty("Birthday", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.DateTime), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[1] = JsonMetadataServices.CreatePropertyInfo<global::System.DateTime>(options, info1);

            return properties;
        }

        private void BirthdayChangedSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteNumber(PropName_StudentId, value.StudentId);
            writer.WriteString(PropName_Birthday, value.Birthday);
            writer.WriteEndObject();
        }

        private static global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[] BirthdayChangedCtorParamInit() => new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[]
        {
            new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues
            {
                Name = "studentId",
                ParameterType = typeof(int),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = default,
                IsNullable = false,
            },
            new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues
            {
                Name = "birthday",
                ParameterType = typeof(global::System.DateTime),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = default,
                IsNullable = false,
            },
        };

        /// <summary>
        /// Metadata for type <see cref="global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted"/>.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted> BirthdayDeleted => _BirthdayDeleted ?? (_BirthdayDeleted = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted))!);

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted> Create_BirthdayDeleted(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted>(options, out JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted> jsonTypeInfo))
            {
                JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted> objectInfo = new()
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted((int)args[0]),
                    PropertyMetadataInitializer = _ => BirthdayDeletedPropInit(options),
                    ConstructorParameterMetadataInitializer = static () => BirthdayDeletedCtorParamInit(),
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted).GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, new global::System.Type[] { typeof(int), }, null),
                    SerializeHandler = BirthdayDeletedSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
