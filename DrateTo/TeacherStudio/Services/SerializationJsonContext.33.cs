using System;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Runtime.CompilerServices;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces.V1;

namespace DrateTo.TeacherStudio.Services;

[JsonSerializable(typeof(CommandEvent))]
[JsonSerializable(typeof(CourseAdded))]
[JsonSerializable(typeof(CourseImported))]
[JsonSerializable(typeof(NewStudentJoinedCourse))]
[JsonSerializable(typeof(StudentJoinedCourse))]
[JsonSerializable(typeof(StudentDeleted))]
[JsonSerializable(typeof(CourseDeleted))]
[JsonSerializable(typeof(CourseEdited))]
[JsonSerializable(typeof(CourseHidden))]
[JsonSerializable(typeof(CourseShown))]
[JsonSerializable(typeof(StudentRenamed))]
[JsonSerializable(typeof(StudentLeftCourse))]
[JsonSerializable(typeof(CourseContinued))]
[JsonSerializable(typeof(TermDeleted))]
[JsonSerializable(typeof(GenderChanged))]
[JsonSerializable(typeof(BirthdayDeleted))]
[JsonSerializable(typeof(BirthdayChanged))]
[JsonSerializable(typeof(AddressChanged))]
[JsonSerializable(typeof(EmailChanged))]
[JsonSerializable(typeof(PhoneChanged))]
[JsonSerializable(typeof(EmailAdded))]
[JsonSerializable(typeof(PhoneAdded))]
[JsonSerializable(typeof(ContactsDeleted))]
[JsonSerializable(typeof(ContactDeleted))]
[JsonSerializable(typeof(ContactChanged))]
[JsonSerializable(typeof(CourseRemarksChanged))]
[JsonSerializable(typeof(StudentPictureChanged))]
[JsonSerializable(typeof(StudentPictureDeleted))]
[JsonSerializable(typeof(StudentsDeleted))]
[JsonSerializable(typeof(CoursesDeleted))]
[JsonSerializable(typeof(StudentsToCourseAdded))]
[JsonSerializable(typeof(StudentUpdated))]
[JsonSerializable(typeof(LessonsAdded))]
[JsonSerializable(typeof(AppointmentsAdded))]
[JsonSerializable(typeof(AppointmentDeleted))]
[JsonSerializable(typeof(AppointmentsDeleted))]
[JsonSerializable(typeof(AppointmentRuleDeleted))]
[JsonSerializable(typeof(AppointmentDayChanged))]
[JsonSerializable(typeof(AppointmentRuleDayChanged))]
[JsonSerializable(typeof(AppointmentsDayChanged))]
[JsonSerializable(typeof(AppointmentLocationChanged))]
[JsonSerializable(typeof(AppointmentRuleLocationChanged))]
[JsonSerializable(typeof(AppointmentsLocationChanged))]
[JsonSerializable(typeof(AppointmentTimeChanged))]
[JsonSerializable(typeof(AppointmentRuleTimeChanged))]
[JsonSerializable(typeof(AppointmentsTimeChanged))]
[JsonSerializable(typeof(AppointmentTitleDescriptionChanged))]
[JsonSerializable(typeof(AppointmentRuleTitleDescriptionChanged))]
[JsonSerializable(typeof(AppointmentsTitleDescriptionChanged))]
[JsonSerializable(typeof(AppointmentCanceled))]
[JsonSerializable(typeof(AppointmentAccepted))]
[JsonSerializable(typeof(OneNotePageChanged))]
[JsonSerializable(typeof(OneNotePageRemoved))]
[JsonSerializable(typeof(LessonPlanUpdated))]
[JsonSerializable(typeof(LessonPlansOfCoursePostponed))]
[JsonSerializable(typeof(LessonPlansOfCoursePreponed))]
[JsonSerializable(typeof(LessonPlansOfDateRangePostponed))]
[JsonSerializable(typeof(AppointmentRescheduled))]
[JsonSerializable(typeof(AdhocLessonCreated))]
[JsonSerializable(typeof(LessonPreparationsChanged))]
[JsonSerializable(typeof(GradingKeyChanged))]
[JsonSerializable(typeof(AppointmentIsDoubleChanged))]
[JsonSerializable(typeof(AppointmentRuleIsDoubleChanged))]
[JsonSerializable(typeof(AppointmentIsBlockingLessonsChanged))]
[JsonSerializable(typeof(AppointmentRuleIsBlockingLessonsChanged))]
[JsonSerializable(typeof(DaysCanceled))]
[JsonSerializable(typeof(DaysAccepted))]
[JsonSerializable(typeof(HolidaysChanged))]
[JsonSerializable(typeof(GradeAdded))]
[JsonSerializable(typeof(GradingCategoryAdded))]
[JsonSerializable(typeof(GradingCategoryMoved))]
[JsonSerializable(typeof(GradingKeyAdded))]
[JsonSerializable(typeof(GradingKeyDeleted))]
[JsonSerializable(typeof(HomeworkMissingChanged))]
[JsonSerializable(typeof(MaterialIsMissingChanged))]
[JsonSerializable(typeof(AttendanceRemarkToggled))]
[JsonSerializable(typeof(NewGradeAtDateAdded))]
[JsonSerializable(typeof(GradingSchemeChanged))]
[JsonSerializable(typeof(GradeWeightChanged))]
[JsonSerializable(typeof(GradeChanged))]
[JsonSerializable(typeof(GradeContinued))]
[JsonSerializable(typeof(NewGradeAtAppointmentAdded))]
[JsonSerializable(typeof(GradingCategoryEdited))]
[JsonSerializable(typeof(AttendanceRemarkAdded))]
[JsonSerializable(typeof(AttendanceRemarkRemoved))]
[JsonSerializable(typeof(AttendanceRemarkUpdated))]
[JsonSerializable(typeof(AttendanceUpdated))]
[JsonSerializable(typeof(AttendanceMinutesLateChanged))]
[JsonSerializable(typeof(BatchGradingPrepared))]
[JsonSerializable(typeof(GradeOverwritten))]
[JsonSerializable(typeof(GradeCalculated))]
[JsonSerializable(typeof(GradePointsChanged))]
[JsonSerializable(typeof(GradeRemarkChanged))]
[JsonSerializable(typeof(MissingAttendancesCreated))]
[JsonSerializable(typeof(AdditionalStudentsGraded))]
[JsonSerializable(typeof(GradingDeleted))]
[JsonSerializable(typeof(GradeDeleted))]
[JsonSerializable(typeof(RemarkStatusDeleted))]
[JsonSerializable(typeof(RemarkStatusAdded))]
[JsonSerializable(typeof(RemarkStatusUpdated))]
[JsonSerializable(typeof(CourseRemarkUpdated))]
[JsonSerializable(typeof(StudentRemarkUpdated))]
[JsonSerializable(typeof(ChecklistAdded))]
[JsonSerializable(typeof(ChecklistRemoved))]
[JsonSerializable(typeof(TodoListAdded))]
[JsonSerializable(typeof(StudentsAddedToChecklist))]
[JsonSerializable(typeof(TodosChanged))]
[JsonSerializable(typeof(ChecklistEntryRemarkChanged))]
[JsonSerializable(typeof(ChecklistChanged))]
[JsonSerializable(typeof(ChecklistEntryChecked))]
[JsonSerializable(typeof(ChecklistEntryRemoved))]
[JsonSerializable(typeof(SeatingPlanUpdated))]
[JsonSerializable(typeof(PicturesOptimized))]
[JsonSerializable(typeof(StudentImported))]
[JsonSerializable(typeof(DemoDataRemoved))]
[JsonSerializable(typeof(FixDatabase))]
[GeneratedCode("System.Text.Json.SourceGeneration", "9.0.12.26613")]
public partial class SerializationJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
{
    private static JsonPropertyInfo[] AttendanceUpdatedPropInit(JsonSerializerOptions options)
    {
        JsonPropertyInfoValues<int> info = new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(AttendanceUpdated),
            Converter = null,
            Getter = (object obj) => ((AttendanceUpdated)obj).CourseMembershipId,
            Setter = delegate(object obj, int value)
            {
                ((AttendanceUpdated)obj).CourseMembershipId = value;
            },
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "CourseMembershipId",
            JsonPropertyName = null,
            AttributeProviderFactory = () => typeof(AttendanceUpdated).GetProperty("CourseMembershipId", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
        };
        JsonPropertyInfoValues<int> info2 = new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(AttendanceUpdated),
            Converter = null,
            Getter = (object obj) => ((AttendanceUpdated)obj).AppointmentId,
            Setter = delegate(object obj, int value)
            {
                ((AttendanceUpdated)obj).AppointmentId = value;
            },
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "AppointmentId",
            JsonPropertyName = null,
            AttributeProviderFactory = () => typeof(AttendanceUpdated).GetProperty("AppointmentId", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
        };
        JsonPropertyInfoValues<int> info3 = new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(AttendanceUpdated),
            Converter = null,
            Getter = (object obj) => ((AttendanceUpdated)obj).AttendanceId,
            Setter = delegate(object obj, int value)
            {
                ((AttendanceUpdated)obj).AttendanceId = value;
            },
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "AttendanceId",
            JsonPropertyName = null,
            AttributeProviderFactory = () => typeof(AttendanceUpdated).GetProperty("AttendanceId", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
        };
        JsonPropertyInfoValues<AttendanceStatusEnum> info4 = new JsonPropertyInfoValues<AttendanceStatusEnum>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(AttendanceUpdated),
            Converter = null,
            Getter = (object obj) => ((AttendanceUpdated)obj).Status,
            Setter = delegate(object obj, AttendanceStatusEnum value)
            {
                ((AttendanceUpdated)obj).Status = value;
            },
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Status",
            JsonPropertyName = null,
            AttributeProviderFactory = () => typeof(AttendanceUpdated).GetProperty("Status", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(AttendanceStatusEnum), Array.Empty<Type>(), null)
        };
        return new JsonPropertyInfo[4]
        {
            JsonMetadataServices.CreatePropertyInfo(options, info),
            JsonMetadataServices.CreatePropertyInfo(options, info2),
            JsonMetadataServices.CreatePropertyInfo(options, info3),
            JsonMetadataServices.CreatePropertyInfo(options, info4)
        };
    }

    private void AttendanceUpdatedSerializeHandler(Utf8JsonWriter writer, AttendanceUpdated? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }
        writer.WriteStartObject();
        writer.WriteNumber(PropName_CourseMembershipId, value.CourseMembershipId);
        writer.WriteNumber(PropName_AppointmentId, value.AppointmentId);
        writer.WriteNumber(PropName_AttendanceId, value.AttendanceId);
        writer.WritePropertyName(PropName_Status);
        JsonSerializer.Serialize(writer, value.Status, AttendanceStatusEnum);
        writer.WriteEndObject();
    }

    private static JsonParameterInfoValues[] AttendanceUpdatedCtorParamInit()
    {
        return new JsonParameterInfoValues[4]
        {
            new JsonParameterInfoValues
            {
                Name = "courseMembershipId",
                ParameterType = typeof(int),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false
            },
            new JsonParameterInfoValues
            {
                Name = "appointmentId",
                ParameterType = typeof(int),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false
            },
            new JsonParameterInfoValues
            {
                Name = "attendanceId",
                ParameterType = typeof(int),
                Position = 2,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false
            },
            new JsonParameterInfoValues
            {
                Name = "status",
                ParameterType = typeof(AttendanceStatusEnum),
                Position = 3,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false
            }
        };
    }

    public JsonTypeInfo<BatchGradingPrepared> BatchGradingPrepared => _BatchGradingPrepared ?? (_BatchGradingPrepared = (JsonTypeInfo<BatchGradingPrepared>)(object)Options.GetTypeInfo(typeof(BatchGradingPrepared)));
}
