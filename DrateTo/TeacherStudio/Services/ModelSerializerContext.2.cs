/*
 * Declares a System.Text.Json source-generated serializer context. The source generator reads the
 * attributes below and writes the rest of this partial class, producing compile-time type metadata
 * for each listed model type. Callers pass this context, or one of its generated type-info
 * properties, to JsonSerializer so that these types are read and written through the generated
 * code with the shared options.
 */
using DrateTo.Common;
using DrateTo.TeacherStudio.Models;
using System.Text.Json.Serialization;

namespace DrateTo.TeacherStudio.Services;

// These options apply to every type in the context: output is compact with no indentation
// whitespace, and the two registered custom converters are used for any value types they handle
// within the listed models. A type gets generated metadata here only through its own
// JsonSerializable entry.
[JsonSourceGenerationOptions(
    WriteIndented = false,
    Converters = new[] { typeof(CustomJsonBoolConverter), typeof(CustomJsonDateTimeConverter) })]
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
