/*
 * Registers the app's model types with System.Text.Json source generation, so the partial
 * ModelSerializerContext class gets generated metadata for serializing and deserializing them
 * without runtime reflection. Several models are listed in more than one shape, such as the
 * "UntilDataModel" variants next to the current type, and each shape is registered on its own.
 * Output is written without indentation.
 */
using System.Text.Json.Serialization;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.Services;

// Only the types listed here, plus the types they reference, can be handled through this context,
// so a new model needs its own JsonSerializable attribute. Both custom converters in the options
// apply to every registered type.
[JsonSerializable(typeof(Metadata))]
// Data models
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
[JsonSourceGenerationOptions(WriteIndented = false, Converters = [
    typeof(DrateTo.Common.CustomJsonBoolConverter),
    typeof(DrateTo.Common.CustomJsonDateTimeConverter)
])]
public partial class ModelSerializerContext : JsonSerializerContext;
