/*
 * Declares a System.Text.Json source-generation context: at build time the generator emits
 * serialization metadata for every type named in a JsonSerializable attribute, so those types can
 * be read and written through this context without runtime reflection. A type that is not listed
 * here gets no generated metadata from this context. The options attribute below applies shared
 * settings to all listed types.
 */
using DrateTo.TeacherStudio.Models;
using DrateTo.Common;
using System.Text.Json.Serialization;

namespace DrateTo.TeacherStudio.Services
{
    // JSON is written without indentation, and the two listed converters are added to the
    // context's options. They take part in reading and writing any member whose type they handle,
    // so removing one changes the JSON format for those members in both directions.
    [JsonSourceGenerationOptions(WriteIndented = false,
        Converters = new[] { typeof(CustomJsonBoolConverter), typeof(CustomJsonDateTimeConverter) })]

    [JsonSerializable(typeof(Models.Metadata))]
    [JsonSerializable(typeof(Appointment))]
    [JsonSerializable(typeof(AppointmentUntilDataModel10))]
    [JsonSerializable(typeof(AppointmentUntilDataModel11))]
    [JsonSerializable(typeof(AppointmentUntilDataModel15))]
    [JsonSerializable(typeof(AppointmentRule))]
    [JsonSerializable(typeof(AppointmentRuleUntilDataModel10))]
    [JsonSerializable(typeof(AppointmentRuleUntilDataModel15))]
    [JsonSerializable(typeof(Attendance))]
    [JsonSerializable(typeof(AttendanceRemark))]
    [JsonSerializable(typeof(AttendanceStatus))]
    [JsonSerializable(typeof(BlockerEvents))]
    [JsonSerializable(typeof(Checklist))]
    [JsonSerializable(typeof(ChecklistEntry))]
    [JsonSerializable(typeof(Contact))]
    [JsonSerializable(typeof(Course))]
    [JsonSerializable(typeof(CourseUntilDataModel10))]
    [JsonSerializable(typeof(CourseAncestry))]
    [JsonSerializable(typeof(CourseMembership))]
    [JsonSerializable(typeof(Event))]
    [JsonSerializable(typeof(ExamsDueInAppointment))]
    [JsonSerializable(typeof(GradingCriteria))]
    [JsonSerializable(typeof(GradingCriteriaUntilDataModel16))]
    [JsonSerializable(typeof(GradingKey))]
    [JsonSerializable(typeof(GradingRecord))]
    [JsonSerializable(typeof(GradingRecordUntilDataModel16))]
    [JsonSerializable(typeof(GradingRecordUntilDataModel17))]
    [JsonSerializable(typeof(GradingSystem))]
    [JsonSerializable(typeof(Holiday))]
    [JsonSerializable(typeof(RemarkStatus))]
    [JsonSerializable(typeof(RepetitionType))]
    [JsonSerializable(typeof(Seat))]
    [JsonSerializable(typeof(Student))]
    [JsonSerializable(typeof(StudentUntilDataModel6))]
    [JsonSerializable(typeof(StudentUntilDataModel12))]
    public partial class ModelSerializerContext : JsonSerializerContext
    {

    }
}
