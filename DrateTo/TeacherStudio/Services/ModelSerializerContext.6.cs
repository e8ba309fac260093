/*
 * Supplies compile-time JSON metadata for the app's model types, so System.Text.Json can read and
 * write them through this context without runtime reflection. The source generator fills in the
 * partial class from the attributes below, and every listed type gets the same options. The types
 * named with UntilDataModel and a number are listed next to the current types, so each of those
 * shapes can also be serialized.
 */
namespace DrateTo.TeacherStudio.Services;

using System.Text.Json.Serialization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ViewModels;
using DrateTo.Common;

// Output has no indentation. The two custom converters apply to every property of their target
// type across all listed types, unless a property names its own converter. A type that is passed
// to this context directly must be listed here. Types reachable from listed properties get
// metadata generated automatically.
[JsonSourceGenerationOptions(WriteIndented = false, Converters = [typeof(CustomJsonBoolConverter), typeof(CustomJsonDateTimeConverter)])]
// Models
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
