using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using From = DrateTo.TeacherStudio.ServiceInterfaces.V1;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.Services;


[JsonSerializable(typeof(CommandEvent))]
[JsonSerializable(typeof(From.CourseAdded))]
[JsonSerializable(typeof(From.CourseImported))]
[JsonSerializable(typeof(From.NewStudentJoinedCourse))]
[JsonSerializable(typeof(From.StudentJoinedCourse))]
[JsonSerializable(typeof(From.StudentDeleted))]
[JsonSerializable(typeof(From.CourseDeleted))]
[JsonSerializable(typeof(From.CourseEdited))]
[JsonSerializable(typeof(From.CourseHidden))]
[JsonSerializable(typeof(From.CourseShown))]
[JsonSerializable(typeof(From.StudentRenamed))]
[JsonSerializable(typeof(From.StudentLeftCourse))]
[JsonSerializable(typeof(From.CourseContinued))]
[JsonSerializable(typeof(From.TermDeleted))]
[JsonSerializable(typeof(From.GenderChanged))]
[JsonSerializable(typeof(From.BirthdayDeleted))]
[JsonSerializable(typeof(From.BirthdayChanged))]
[JsonSerializable(typeof(From.AddressChanged))]
[JsonSerializable(typeof(From.EmailChanged))]
[JsonSerializable(typeof(From.PhoneChanged))]
[JsonSerializable(typeof(From.EmailAdded))]
[JsonSerializable(typeof(From.PhoneAdded))]
[JsonSerializable(typeof(From.ContactsDeleted))]
[JsonSerializable(typeof(From.ContactDeleted))]
[JsonSerializable(typeof(From.ContactChanged))]
[JsonSerializable(typeof(From.CourseRemarksChanged))]
[JsonSerializable(typeof(From.StudentPictureChanged))]
[JsonSerializable(typeof(From.StudentPictureDeleted))]
[JsonSerializable(typeof(From.StudentsDeleted))]
[JsonSerializable(typeof(From.CoursesDeleted))]
[JsonSerializable(typeof(From.StudentsToCourseAdded))]
[JsonSerializable(typeof(From.StudentUpdated))]
[JsonSerializable(typeof(From.LessonsAdded))]
[JsonSerializable(typeof(From.AppointmentsAdded))]
[JsonSerializable(typeof(From.AppointmentDeleted))]
[JsonSerializable(typeof(From.AppointmentsDeleted))]
[JsonSerializable(typeof(From.AppointmentRuleDeleted))]
[JsonSerializable(typeof(From.AppointmentDayChanged))]
[JsonSerializable(typeof(From.AppointmentRuleDayChanged))]
[JsonSerializable(typeof(From.AppointmentsDayChanged))]
[JsonSerializable(typeof(From.AppointmentLocationChanged))]
[JsonSerializable(typeof(From.AppointmentRuleLocationChanged))]
[JsonSerializable(typeof(From.AppointmentsLocationChanged))]
[JsonSerializable(typeof(From.AppointmentTimeChanged))]
[JsonSerializable(typeof(From.AppointmentRuleTimeChanged))]
[JsonSerializable(typeof(From.AppointmentsTimeChanged))]
[JsonSerializable(typeof(From.AppointmentTitleDescriptionChanged))]
[JsonSerializable(typeof(From.AppointmentRuleTitleDescriptionChanged))]
[JsonSerializable(typeof(From.AppointmentsTitleDescriptionChanged))]
[JsonSerializable(typeof(From.AppointmentCanceled))]
[JsonSerializable(typeof(From.AppointmentAccepted))]
[JsonSerializable(typeof(From.OneNotePageChanged))]
[JsonSerializable(typeof(From.OneNotePageRemoved))]
[JsonSerializable(typeof(From.LessonPlanUpdated))]
[JsonSerializable(typeof(From.LessonPlansOfCoursePostponed))]
[JsonSerializable(typeof(From.LessonPlansOfCoursePreponed))]
[JsonSerializable(typeof(From.LessonPlansOfDateRangePostponed))]
[JsonSerializable(typeof(From.AppointmentRescheduled))]
[JsonSerializable(typeof(From.AdhocLessonCreated))]
[JsonSerializable(typeof(From.LessonPreparationsChanged))]
[JsonSerializable(typeof(From.GradingKeyChanged))]
[JsonSerializable(typeof(From.AppointmentIsDoubleChanged))]
[JsonSerializable(typeof(From.AppointmentRuleIsDoubleChanged))]
[JsonSerializable(typeof(From.AppointmentIsBlockingLessonsChanged))]
[JsonSerializable(typeof(From.AppointmentRuleIsBlockingLessonsChanged))]
[JsonSerializable(typeof(From.DaysCanceled))]
[JsonSerializable(typeof(From.DaysAccepted))]
[JsonSerializable(typeof(From.HolidaysChanged))]
[JsonSerializable(typeof(From.GradeAdded))]
[JsonSerializable(typeof(From.GradingCategoryAdded))]
[JsonSerializable(typeof(From.GradingCategoryMoved))]
[JsonSerializable(typeof(From.GradingKeyAdded))]
[JsonSerializable(typeof(From.GradingKeyDeleted))]
[JsonSerializable(typeof(From.HomeworkMissingChanged))]
[JsonSerializable(typeof(From.MaterialIsMissingChanged))]
[JsonSerializable(typeof(From.AttendanceRemarkToggled))]
[JsonSerializable(typeof(From.NewGradeAtDateAdded))]
[JsonSerializable(typeof(From.GradingSchemeChanged))]
[JsonSerializable(typeof(From.GradeWeightChanged))]
[JsonSerializable(typeof(From.GradeChanged))]
[JsonSerializable(typeof(From.GradeContinued))]
[JsonSerializable(typeof(From.NewGradeAtAppointmentAdded))]
[JsonSerializable(typeof(From.GradingCategoryEdited))]
[JsonSerializable(typeof(From.AttendanceRemarkAdded))]
[JsonSerializable(typeof(From.AttendanceRemarkRemoved))]
[JsonSerializable(typeof(From.AttendanceRemarkUpdated))]
[JsonSerializable(typeof(From.AttendanceUpdated))]
[JsonSerializable(typeof(From.AttendanceMinutesLateChanged))]
[JsonSerializable(typeof(From.BatchGradingPrepared))]
[JsonSerializable(typeof(From.GradeOverwritten))]
[JsonSerializable(typeof(From.GradeCalculated))]
[JsonSerializable(typeof(From.GradePointsChanged))]
[JsonSerializable(typeof(From.GradeRemarkChanged))]
[JsonSerializable(typeof(From.MissingAttendancesCreated))]
[JsonSerializable(typeof(From.AdditionalStudentsGraded))]
[JsonSerializable(typeof(From.GradingDeleted))]
[JsonSerializable(typeof(From.GradeDeleted))]
[JsonSerializable(typeof(From.RemarkStatusDeleted))]
[JsonSerializable(typeof(From.RemarkStatusAdded))]
[JsonSerializable(typeof(From.RemarkStatusUpdated))]
[JsonSerializable(typeof(From.CourseRemarkUpdated))]
[JsonSerializable(typeof(From.StudentRemarkUpdated))]
[JsonSerializable(typeof(From.ChecklistAdded))]
[JsonSerializable(typeof(From.ChecklistRemoved))]
[JsonSerializable(typeof(From.TodoListAdded))]
[JsonSerializable(typeof(From.StudentsAddedToChecklist))]
[JsonSerializable(typeof(From.TodosChanged))]
[JsonSerializable(typeof(From.ChecklistEntryRemarkChanged))]
[JsonSerializable(typeof(From.ChecklistChanged))]
[JsonSerializable(typeof(From.ChecklistEntryChecked))]
[JsonSerializable(typeof(From.ChecklistEntryRemoved))]
[JsonSerializable(typeof(From.SeatingPlanUpdated))]
[JsonSerializable(typeof(From.PicturesOptimized))]
[JsonSerializable(typeof(From.StudentImported))]
[JsonSerializable(typeof(From.DemoDataRemoved))]
[JsonSerializable(typeof(From.FixDatabase))]
[System.CodeDom.Compiler.GeneratedCode("System.Text.Json.SourceGeneration", "9.0.12.26613")]
public partial class SerializationJsonContext : JsonSerializerContext
{
    /// <summary>
    /// Defines the source generated JSON serialization contract metadata for a given type.
    /// </summary>
    public JsonTypeInfo<From.AppointmentsTimeChanged> AppointmentsTimeChanged
    {
        get => _AppointmentsTimeChanged ??= (JsonTypeInfo<From.AppointmentsTimeChanged>)Options.GetTypeInfo(typeof(From.AppointmentsTimeChanged));
    }
    private JsonTypeInfo<From.AppointmentsTimeChanged> Create_AppointmentsTimeChanged(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<From.AppointmentsTimeChanged>(options, out JsonTypeInfo<From.AppointmentsTimeChanged> jsonTypeInfo))
        {
            JsonObjectInfoValues<From.AppointmentsTimeChanged> objectInfo = new JsonObjectInfoValues<From.AppointmentsTimeChanged>
            {
                ObjectCreator = null,
                ObjectWithParameterizedConstructorCreator = static args => new From.AppointmentsTimeChanged((int)args[0], (System.TimeSpan)args[1], (System.TimeSpan)args[2], (System.DateTime)args[3]),
                PropertyMetadataInitializer = _ => AppointmentsTimeChangedPropInit(options),
                ConstructorParameterMetadataInitializer = AppointmentsTimeChangedCtorParamInit,
                ConstructorAttributeProviderFactory = static () => typeof(From.AppointmentsTimeChanged).GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, binder: null, [typeof(int), typeof(System.TimeSpan), typeof(System.TimeSpan), typeof(System.DateTime)], modifiers: null),
                SerializeHandler = AppointmentsTimeChangedSerializeHandler,
            };

            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<From.AppointmentsTimeChanged>(options, objectInfo);
            jsonTypeInfo.NumberHandling = default;
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
    private static JsonPropertyInfo[] AppointmentsLocationChangedPropInit(JsonSerializerOptions options)
    {
        var properties = new JsonPropertyInfo[3];

        var info0 = new JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(From.AppointmentsLocationChanged),
            Converter = null,
            Getter = static obj => ((From.AppointmentsLocationChanged)obj).AppointmentRuleId,
            Setter = static (obj, value) => ((From.AppointmentsLocationChanged)obj).AppointmentRuleId = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "AppointmentRuleId",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(From.AppointmentsLocationChanged).GetProperty("AppointmentRuleId", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(int), types: [], modifiers: null)
        };

        properties[0] = JsonMetadataServices.CreatePropertyInfo<int>(options, info0);

        var info1 = new JsonPropertyInfoValues<string?>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(From.AppointmentsLocationChanged),
            Converter = null,
            Getter = static obj => ((From.AppointmentsLocationChanged)obj).Location,
            Setter = static (obj, value) => ((From.AppointmentsLocationChanged)obj).Location = value!,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "Location",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(From.AppointmentsLocationChanged).GetProperty("Location", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(string), types: [], modifiers: null)
        };

        properties[1] = JsonMetadataServices.CreatePropertyInfo<string?>(options, info1);

        var info2 = new JsonPropertyInfoValues<System.DateTime>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(From.AppointmentsLocationChanged),
            Converter = null,
            Getter = static obj => ((From.AppointmentsLocationChanged)obj).FirstDay,
            Setter = static (obj, value) => ((From.AppointmentsLocationChanged)obj).FirstDay = value,
            IgnoreCondition = default,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = default,
            PropertyName = "FirstDay",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(From.AppointmentsLocationChanged).GetProperty("FirstDay", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(System.DateTime), types: [], modifiers: null)
        };

        properties[2] = JsonMetadataServices.CreatePropertyInfo<System.DateTime>(options, info2);

        return properties;
    }
    private void AppointmentsLocationChangedSerializeHandler(Utf8JsonWriter writer, From.AppointmentsLocationChanged? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();

        writer.WriteNumber(PropName_AppointmentRuleId, ((From.AppointmentsLocationChanged)value).AppointmentRuleId);
        writer.WriteString(PropName_Location, ((From.AppointmentsLocationChanged)value).Location);
        writer.WriteString(PropName_FirstDay, ((From.AppointmentsLocationChanged)value).FirstDay);

        writer.WriteEndObject();
    }
    private static global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[] AppointmentsLocationChangedCtorParamInit() => new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[]
    {
        new()
        {
            Name = "appointmentRuleId",
            ParameterType = typeof(int),
            Position = 0,
            HasDefaultValue = false,
            DefaultValue = null,
            IsNullable = false,
        },
        new()
        {
            Name = "location",
            ParameterType = typeof(string),
            Position = 1,
            HasDefaultValue = false,
            DefaultValue = null,
            IsNullable = true,
        },
        new()
        {
            Name = "firstDay",
            ParameterType = typeof(System.DateTime),
            Position = 2,
            HasDefaultValue = false,
            DefaultValue = null,
            IsNullable = false,
        },
    };
}
