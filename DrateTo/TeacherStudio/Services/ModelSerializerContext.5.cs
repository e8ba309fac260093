/*
 * Registers the listed model types with a System.Text.Json source-generated serializer context,
 * whose generated half of this partial class supplies serialization metadata for each type at
 * compile time. The types marked "UntilDataModel" followed by a number are registered next to the
 * unmarked types, so each is serializable in its own shape through this one context. A type must
 * appear here before it can be passed through this context.
 */
using System.Text.Json.Serialization;

using DrateTo.Common;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.Services;

// Output is written without indentation, and enums are not switched to string form by this option.
// The two custom converters replace the default handling of the types they convert in every
// registered model.
[JsonSourceGenerationOptions(WriteIndented = false, UseStringEnumConverter = false, Converters = [typeof(CustomJsonBoolConverter), typeof(CustomJsonDateTimeConverter)])]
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
