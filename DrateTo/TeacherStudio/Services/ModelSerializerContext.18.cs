/*
 * Declares a compile-time generated System.Text.Json serializer context that supplies
 * serialization metadata for the listed model, enum-like and older-shape types, so callers can
 * serialize and deserialize them through this context's generated type info. The class body is
 * empty because the source generator produces the members of the partial class from the
 * attributes. A type must appear in a JsonSerializable attribute here to get metadata from this
 * context.
 */
namespace DrateTo.TeacherStudio.Services
{
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using CommunityToolkit.Mvvm.ComponentModel;
    using DrateTo.Common;
    using DrateTo.TeacherStudio.Models;
    
    // These options hold for every listed type: JSON is written without indentation, and the two
    // custom converters are registered for the whole context, so they apply wherever a property
    // has a type they handle.
    [JsonSourceGenerationOptions(WriteIndented = false, Converters = [typeof(CustomJsonBoolConverter), typeof(CustomJsonDateTimeConverter)])]
    [JsonSerializable(typeof(Metadata))]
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
