#pragma warning disable CS8669
#nullable enable annotations
#nullable disable warnings

using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces.V1;

namespace DrateTo.TeacherStudio.Services
{
    // Each JsonSerializable attribute names a root type this context can serialize and
    // deserialize; types reachable from their members, such as GradingSystemEnum through
    // GradingCategoryEdited.GradingSystem, get metadata too even though they are not listed. A
    // type that is neither listed nor reachable is not resolved by this context, so a new event
    // class must be added here before it can be passed through it. Because the class also
    // implements IJsonTypeInfoResolver, it can be assigned to
    // JsonSerializerOptions.TypeInfoResolver or combined with other resolvers.
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.CommandEvent))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseImported))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.NewStudentJoinedCourse))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentDeleted))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseDeleted))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseEdited))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseHidden))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseShown))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentLeftCourse))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseContinued))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TermDeleted))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AddressChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.EmailChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.EmailAdded))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ContactsDeleted))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ContactDeleted))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ContactChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentPictureChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentPictureDeleted))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsDeleted))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CoursesDeleted))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentUpdated))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonsAdded))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsAdded))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentDeleted))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDeleted))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleDeleted))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentDayChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleDayChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDayChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentLocationChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleLocationChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsLocationChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentTimeChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTimeChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsTimeChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentTitleDescriptionChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTitleDescriptionChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsTitleDescriptionChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentCanceled))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentAccepted))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.OneNotePageChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.OneNotePageRemoved))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPlanUpdated))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPlansOfCoursePostponed))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPlansOfCoursePreponed))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPlansOfDateRangePostponed))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRescheduled))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AdhocLessonCreated))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPreparationsChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentIsDoubleChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleIsDoubleChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentIsBlockingLessonsChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleIsBlockingLessonsChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.DaysCanceled))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.DaysAccepted))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.HolidaysChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeAdded))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryMoved))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyAdded))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyDeleted))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.HomeworkMissingChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.MaterialIsMissingChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceRemarkToggled))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.NewGradeAtDateAdded))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeContinued))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.NewGradeAtAppointmentAdded))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceRemarkAdded))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceRemarkRemoved))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceRemarkUpdated))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceUpdated))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceMinutesLateChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.BatchGradingPrepared))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeOverwritten))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeCalculated))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradePointsChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeRemarkChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.MissingAttendancesCreated))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AdditionalStudentsGraded))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingDeleted))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeDeleted))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusDeleted))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusAdded))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarkUpdated))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRemarkUpdated))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistRemoved))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodoListAdded))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsAddedToChecklist))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistEntryRemarkChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistChanged))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistEntryChecked))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistEntryRemoved))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.SeatingPlanUpdated))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.PicturesOptimized))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.DemoDataRemoved))]
    [JsonSerializable(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.FixDatabase))]
    [global::System.CodeDom.Compiler.GeneratedCode("System.Text.Json.SourceGeneration", "9.0.12.26613")]
    public partial class SerializationJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        // Get-only type info for GradingSystemEnum, exposed because GradingCategoryEdited has a
        // property of this enum type. Unless a converter is configured on the options or on the
        // enum itself, System.Text.Json writes enum values as their underlying integer, not their
        // names.
        public JsonTypeInfo<DrateTo.TeacherStudio.Models.GradingSystemEnum> GradingSystemEnum { get; }

        // Get-only type info for GradingCategoryEdited; pass it to JsonSerializer.Serialize or
        // Deserialize to use the property list built by GradingCategoryEditedPropInit.
        public JsonTypeInfo<DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited> GradingCategoryEdited { get; }

        // Builds a new array describing the six serializable properties of GradingCategoryEdited
        // each time it is called, binding every entry to the given options; nothing is cached
        // here. Every getter and setter casts its object argument to GradingCategoryEdited, so
        // passing any other instance throws InvalidCastException.
        private static JsonPropertyInfo[] GradingCategoryEditedPropInit(JsonSerializerOptions options)
		{
			// The size must equal the number of entries assigned below. Adding a seventh property
			// without raising it throws IndexOutOfRangeException, and removing one while leaving
			// six leaves a null slot in the array.
			JsonPropertyInfo[] array = new JsonPropertyInfo[6];
			// The first entry is GradingCriteriaId, an int. Because int is a value type, a JSON
			// null for this property cannot be stored and makes deserialization fail with a
			// JsonException. A missing property leaves the value the object had after
			// construction.
			JsonPropertyInfoValues<int> values = new JsonPropertyInfoValues<int>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited),
				Converter = null,
				Getter = (object obj) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited)obj).GradingCriteriaId,
				Setter = delegate(object obj, int value)
				{
					((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited)obj).GradingCriteriaId = value;
				},
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = null,
				PropertyName = "GradingCriteriaId",
				JsonPropertyName = null
			};
			// The lambda runs only when attributes for the property are requested, not when the
			// metadata is built. The lookup needs an instance property with this exact name and
			// type int and no index parameters; if the property is renamed or its type changes,
			// GetProperty returns null and no attributes are found.
			values.AttributeProviderFactory = () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited).GetProperty("GradingCriteriaId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null);
			// Converter, IgnoreCondition and NumberHandling are left null, so CreatePropertyInfo
			// takes the converter for int from the options and applies the options' ignore and
			// number-handling defaults. JsonPropertyName is null, so the JSON name comes from
			// PropertyName after any naming policy in the options: with a camel-case policy,
			// GradingCriteriaId is written as gradingCriteriaId.
			array[0] = JsonMetadataServices.CreatePropertyInfo(options, values);
			// Title is a string and may be null; with IgnoreCondition left unset, a null Title is
			// written as JSON null unless the options' DefaultIgnoreCondition skips nulls.
			JsonPropertyInfoValues<string> values2 = new JsonPropertyInfoValues<string>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited),
				Converter = null,
				Getter = (object obj) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited)obj).Title,
				Setter = delegate(object obj, string value)
				{
					((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited)obj).Title = value;
				},
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = null,
				PropertyName = "Title",
				JsonPropertyName = null
			};
			// Same deferred attribute lookup, here matching an instance property named Title of
			// type string.
			values2.AttributeProviderFactory = () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited).GetProperty("Title", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null);
			// Slot 1 puts Title second in the serialized output, right after GradingCriteriaId.
			array[1] = JsonMetadataServices.CreatePropertyInfo(options, values2);
			// Description follows the same rules as Title: a nullable string whose null handling
			// comes from the options, not from this record.
			JsonPropertyInfoValues<string> values3 = new JsonPropertyInfoValues<string>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited),
				Converter = null,
				Getter = (object obj) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited)obj).Description,
				Setter = delegate(object obj, string value)
				{
					((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited)obj).Description = value;
				},
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = null,
				PropertyName = "Description",
				JsonPropertyName = null
			};
			// Attribute lookup for Description, again requiring type string and no index
			// parameters.
			values3.AttributeProviderFactory = () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited).GetProperty("Description", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null);
			// Slot 2; this index decides Description's place in the written object, not its place
			// in the class.
			array[2] = JsonMetadataServices.CreatePropertyInfo(options, values3);
			// ParentGradingCriteriaId is another int. As with GradingCriteriaId, JSON null fails,
			// and a number outside the int range, such as 3000000000, makes the int converter
			// throw during deserialization.
			JsonPropertyInfoValues<int> values4 = new JsonPropertyInfoValues<int>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited),
				Converter = null,
				Getter = (object obj) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited)obj).ParentGradingCriteriaId,
				Setter = delegate(object obj, int value)
				{
					((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited)obj).ParentGradingCriteriaId = value;
				},
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = null,
				PropertyName = "ParentGradingCriteriaId",
				JsonPropertyName = null
			};
			// Attribute lookup for ParentGradingCriteriaId with declared type int.
			values4.AttributeProviderFactory = () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited).GetProperty("ParentGradingCriteriaId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null);
			// Slot 3 places ParentGradingCriteriaId after the two string properties.
			array[3] = JsonMetadataServices.CreatePropertyInfo(options, values4);
			// GradingSystem uses GradingSystemEnum; its converter comes from the options, which is
			// why the context also exposes type info for this enum.
			JsonPropertyInfoValues<global::DrateTo.TeacherStudio.Models.GradingSystemEnum> values5 = new JsonPropertyInfoValues<global::DrateTo.TeacherStudio.Models.GradingSystemEnum>
			{
				// The flags describe a public, non-virtual property, so the serializer treats it
				// as a plain public member of this declaring type and does not look for overrides.
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited),
				Converter = null,
				Getter = (object obj) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited)obj).GradingSystem,
				Setter = delegate(object obj, global::DrateTo.TeacherStudio.Models.GradingSystemEnum value)
				{
					((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited)obj).GradingSystem = value;
				},
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = null,
				PropertyName = "GradingSystem",
				JsonPropertyName = null
			};
			// The attribute lookup matches on the exact enum type, so changing GradingSystem to
			// another type makes it return null.
			values5.AttributeProviderFactory = () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited).GetProperty("GradingSystem", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::DrateTo.TeacherStudio.Models.GradingSystemEnum), global::System.Array.Empty<global::System.Type>(), null);
			// Slot 4; whether GradingSystem appears as a number or a name depends on converters in
			// the options, not on anything set in this record.
			array[4] = JsonMetadataServices.CreatePropertyInfo(options, values5);
			// Weight is the last int property and follows the same null and range rules as the
			// other int entries.
			JsonPropertyInfoValues<int> values6 = new JsonPropertyInfoValues<int>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited),
				Converter = null,
				Getter = (object obj) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited)obj).Weight,
				Setter = delegate(object obj, int value)
				{
					((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited)obj).Weight = value;
				},
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = null,
				PropertyName = "Weight",
				JsonPropertyName = null
			};
			// Attribute lookup for Weight with declared type int and no index parameters.
			values6.AttributeProviderFactory = () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited).GetProperty("Weight", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null);
			// Slot 5 fills the last index of the six-entry array; all six slots are now set.
			array[5] = JsonMetadataServices.CreatePropertyInfo(options, values6);
			// The order is GradingCriteriaId, Title, Description, ParentGradingCriteriaId,
			// GradingSystem, Weight. Attributes on the properties can change the order only
			// through the attribute lookups above; otherwise this array order is the order
			// properties are written.
			return array;
		}
    }
}
