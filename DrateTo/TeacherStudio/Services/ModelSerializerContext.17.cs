/*
 * Registers the model types with System.Text.Json source generation, so their serialization
 * metadata is generated at build time rather than found through runtime reflection. The generator
 * fills in this partial context class, and callers pass it, or its per-type properties, to
 * JsonSerializer. Types reachable from the listed ones are covered too.
 */
using System.Text.Json.Serialization;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.Services;

// These options apply across the whole context. Output is written without indentation, and the two
// custom converters handle bool and DateTime values in place of the default handling. A model type
// left out of this list gets no generated metadata, so this context cannot serialize it.
[JsonSourceGenerationOptions(WriteIndented = false, Converters = [typeof(DrateTo.Common.CustomJsonBoolConverter), typeof(DrateTo.Common.CustomJsonDateTimeConverter)])]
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
