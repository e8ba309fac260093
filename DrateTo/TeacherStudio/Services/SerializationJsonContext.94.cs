/*
 * Tells System.Text.Json how to read and write the StudentImported event, one of the event types
 * registered on SerializationJsonContext. StudentImportedPropInit takes the active
 * JsonSerializerOptions and fills one JsonPropertyInfoValues record per property, each with typed
 * getter and setter delegates. It turns each record into a JsonPropertyInfo through
 * JsonMetadataServices.CreatePropertyInfo, bound to those same options, and returns the results in
 * a fixed order. Reading and writing member values goes through the delegates, and reflection is
 * used only by the attribute lookup delegates. The options object is the only state the steps
 * share, so each property takes its naming, ignore and number settings from it.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace DrateTo.TeacherStudio.Services
{
    // Each JsonSerializable attribute registers one root type with the context, so
    // System.Text.Json can handle it through the context without discovering its shape at run
    // time. The list holds CommandEvent plus the V1 event records. A type missing from this list
    // has no metadata in the context, and serializing it with only this context as the resolver
    // fails instead of falling back to reflection. The class also implements
    // IJsonTypeInfoResolver, so it can be assigned to options.TypeInfoResolver.
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.CommandEvent))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseImported))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.NewStudentJoinedCourse))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentDeleted))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseDeleted))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseEdited))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseHidden))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseShown))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentLeftCourse))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseContinued))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.TermDeleted))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AddressChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.EmailChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.EmailAdded))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.ContactsDeleted))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.ContactDeleted))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.ContactChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentPictureChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentPictureDeleted))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsDeleted))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.CoursesDeleted))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentUpdated))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonsAdded))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsAdded))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentDeleted))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDeleted))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleDeleted))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentDayChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleDayChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDayChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentLocationChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleLocationChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsLocationChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentTimeChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTimeChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsTimeChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentTitleDescriptionChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTitleDescriptionChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsTitleDescriptionChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentCanceled))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentAccepted))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.OneNotePageChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.OneNotePageRemoved))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPlanUpdated))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPlansOfCoursePostponed))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPlansOfCoursePreponed))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPlansOfDateRangePostponed))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRescheduled))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AdhocLessonCreated))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPreparationsChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentIsDoubleChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleIsDoubleChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentIsBlockingLessonsChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleIsBlockingLessonsChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.DaysCanceled))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.DaysAccepted))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.HolidaysChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeAdded))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryMoved))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyAdded))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyDeleted))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.HomeworkMissingChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.MaterialIsMissingChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceRemarkToggled))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.NewGradeAtDateAdded))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeContinued))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.NewGradeAtAppointmentAdded))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceRemarkAdded))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceRemarkRemoved))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceRemarkUpdated))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceUpdated))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceMinutesLateChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.BatchGradingPrepared))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeOverwritten))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeCalculated))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.GradePointsChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeRemarkChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.MissingAttendancesCreated))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.AdditionalStudentsGraded))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingDeleted))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeDeleted))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusDeleted))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusAdded))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarkUpdated))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRemarkUpdated))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistRemoved))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.TodoListAdded))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsAddedToChecklist))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistEntryRemarkChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistChanged))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistEntryChecked))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistEntryRemoved))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.SeatingPlanUpdated))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.PicturesOptimized))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.DemoDataRemoved))]
    [JsonSerializable(typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.FixDatabase))]
    [global::System.CodeDom.Compiler.GeneratedCode("System.Text.Json.SourceGeneration", "9.0.12.26613")]
    public partial class SerializationJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        // Builds the property list for StudentImported against the given options, and each
        // JsonPropertyInfo made here is created for that options instance. The list covers nine
        // public properties: CourseId is an int and the other eight are strings.
        private static JsonPropertyInfo[] StudentImportedPropInit(JsonSerializerOptions options)
        {
            // The length 9 matches the nine blocks below, each filling its own slot from 0 to 8.
            // Adding a property means raising this length and filling the new slot: a slot left
            // unfilled stays null, and an index past 8 throws IndexOutOfRangeException. The slot
            // order, CourseId first and Gender last, is the order in which these values are
            // written.
            var properties = new JsonPropertyInfo[9];
            {
                // CourseId is the only property that is not a string. It is an int, written as a
                // bare number such as 3. NumberHandling is left at default, so the options decide
                // whether a quoted "3" is accepted on read; under the default options it is
                // rejected with a JsonException, and so is a JSON null. A null Converter lets the
                // options supply the int converter.
                var info = new JsonPropertyInfoValues<int>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported),
                    Converter = null,
                    Getter = static obj => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported)obj).CourseId,
                    Setter = static (obj, value) => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported)obj).CourseId = value,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "CourseId",
                    JsonPropertyName = null,
                    AttributeProviderFactory = static () => typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported).GetProperty("CourseId", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(int), Array.Empty<global::System.Type>(), null),
                };

                // CreatePropertyInfo turns the plain values record into a JsonPropertyInfo for an
                // int, tied to the options. JsonPropertyName is null, so the JSON name comes from
                // PropertyName passed through options.PropertyNamingPolicy: CourseId stays
                // "CourseId" with no policy and becomes "courseId" under
                // JsonNamingPolicy.CamelCase.
                properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info);
            }
            {
                // FirstName is a string. Getter and Setter are static lambdas that cast the boxed
                // object to StudentImported, so they capture nothing and need no closure, and an
                // object of any other type throws InvalidCastException. A JSON null sets FirstName
                // to null. If the property is missing from the JSON, the setter is never called
                // and the value the object was constructed with is kept.
                var info = new JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported),
                    Converter = null,
                    Getter = static obj => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported)obj).FirstName,
                    Setter = static (obj, value) => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported)obj).FirstName = value,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "FirstName",
                    JsonPropertyName = null,
                    AttributeProviderFactory = static () => typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported).GetProperty("FirstName", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), Array.Empty<global::System.Type>(), null),
                };

                // A default IgnoreCondition defers to options.DefaultIgnoreCondition. With
                // JsonIgnoreCondition.WhenWritingNull, a null FirstName is left out of the output;
                // under the default options it is written as "FirstName": null.
                properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info);
            }
            {
                // LastName follows the same string pattern. On read, name matching is
                // case-sensitive unless options.PropertyNameCaseInsensitive is set, so an input
                // key "lastname" is otherwise skipped as unmapped and LastName keeps its
                // constructed value.
                var info = new JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported),
                    Converter = null,
                    Getter = static obj => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported)obj).LastName,
                    Setter = static (obj, value) => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported)obj).LastName = value,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "LastName",
                    JsonPropertyName = null,
                    AttributeProviderFactory = static () => typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported).GetProperty("LastName", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), Array.Empty<global::System.Type>(), null),
                };

                // The AttributeProviderFactory above looks up LastName by name using the Public,
                // NonPublic and Instance binding flags. It asks for an exact string return type
                // and an empty parameter-type array, which rules out indexers. The lookup sits in
                // a delegate, so reflection runs only when that delegate is invoked. Renaming or
                // retyping the property without updating this name string and typeof makes
                // GetProperty return null.
                properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info);
            }
            {
                // Birthday is declared as a string, so the serializer keeps whatever text the JSON
                // holds and does no date parsing or checking. A JSON number in this position is
                // not a string token and fails with a JsonException.
                var info = new JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported),
                    Converter = null,
                    Getter = static obj => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported)obj).Birthday,
                    Setter = static (obj, value) => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported)obj).Birthday = value,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Birthday",
                    JsonPropertyName = null,
                    AttributeProviderFactory = static () => typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported).GetProperty("Birthday", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), Array.Empty<global::System.Type>(), null),
                };

                // Birthday goes into slot 3, so on write it comes after LastName and before
                // Address. Reading does not depend on slot order, because input keys are matched
                // by name.
                properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info);
            }
            {
                // Address is a single string, not a nested object, so a JSON object under
                // "Address" cannot bind and raises a JsonException on read.
                var info = new JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported),
                    Converter = null,
                    Getter = static obj => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported)obj).Address,
                    Setter = static (obj, value) => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported)obj).Address = value,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Address",
                    JsonPropertyName = null,
                    AttributeProviderFactory = static () => typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported).GetProperty("Address", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), Array.Empty<global::System.Type>(), null),
                };

                // IsExtensionData and HasJsonInclude are both false. Address is an ordinary member
                // rather than a catch-all for unknown JSON keys, and it is included because it is
                // public, not because of an attribute.
                properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info);
            }
            {
                // StudentId is a string while CourseId above is an int, so the two identifiers are
                // read differently. "StudentId":"17" binds, but "StudentId":17 is a number token
                // and throws a JsonException under the built-in string handling.
                var info = new JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported),
                    Converter = null,
                    Getter = static obj => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported)obj).StudentId,
                    Setter = static (obj, value) => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported)obj).StudentId = value,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "StudentId",
                    JsonPropertyName = null,
                    AttributeProviderFactory = static () => typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported).GetProperty("StudentId", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), Array.Empty<global::System.Type>(), null),
                };

                // Converter is null here and in every other block, so the options supply the
                // converter for each property type. A custom string converter added to
                // options.Converters therefore applies to StudentId and to every other string
                // property of this type.
                properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info);
            }
            {
                // NumberHandling has no effect on string properties, so a Phone value must arrive
                // as a JSON string; digits without quotes fail on read.
                var info = new JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported),
                    Converter = null,
                    Getter = static obj => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported)obj).Phone,
                    Setter = static (obj, value) => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported)obj).Phone = value,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Phone",
                    JsonPropertyName = null,
                    AttributeProviderFactory = static () => typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported).GetProperty("Phone", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), Array.Empty<global::System.Type>(), null),
                };

                // IsProperty and IsPublic being true record that Phone is a public property rather
                // than a field. IsVirtual being false records that it is not virtual.
                // System.Text.Json reads these flags as metadata about the member.
                properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info);
            }
            {
                // The Email setter assigns the value directly, so the property needs an accessible
                // setter. The delegate does no trimming or format check, so any string, including
                // one with no @ sign, is stored as given.
                var info = new JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported),
                    Converter = null,
                    Getter = static obj => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported)obj).Email,
                    Setter = static (obj, value) => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported)obj).Email = value,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Email",
                    JsonPropertyName = null,
                    AttributeProviderFactory = static () => typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported).GetProperty("Email", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), Array.Empty<global::System.Type>(), null),
                };

                // Email takes slot 7, just before Gender, so it is the second-to-last value
                // written.
                properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info);
            }
            {
                // Gender is text, not an enum. The serializer accepts any string here, none of the
                // name or number rules of JsonStringEnumConverter apply, and a value such as "x"
                // is stored unchanged.
                var info = new JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported),
                    Converter = null,
                    Getter = static obj => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported)obj).Gender,
                    Setter = static (obj, value) => ((DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported)obj).Gender = value,
                    IgnoreCondition = default,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = default,
                    PropertyName = "Gender",
                    JsonPropertyName = null,
                    AttributeProviderFactory = static () => typeof(DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported).GetProperty("Gender", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), Array.Empty<global::System.Type>(), null),
                };

                // Gender fills slot 8, the last index of the nine-element array. A tenth property
                // would need the length above raised to 10 before its slot 9 could be filled.
                properties[8] = JsonMetadataServices.CreatePropertyInfo(options, info);
            }
            // Returns the finished JsonPropertyInfo entries in slot order. With no naming policy,
            // an instance is written as
            // {"CourseId":3,"FirstName":"A","LastName":"B","Birthday":…,"Address":…,"StudentId":…,"Phone":…,"Email":…,"Gender":…},
            // with each string value either quoted or null.
            return properties;
        }
    }
}
