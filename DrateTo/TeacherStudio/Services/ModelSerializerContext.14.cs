/*
 * Defines a compile-time JSON serialization context for the studio's model types, so they can be
 * read and written without reflection-based metadata. The source generator fills in this empty
 * partial class using the type list and options declared on it.
 */
using System.Text.Json.Serialization;
using DrateTo.Common;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.Services;

// Each listed type, along with the types reachable from its properties, gets generated metadata; a
// type missing from the list has no metadata here. Output is written compactly with no
// indentation, and both custom converters are part of every serialization done through this
// context.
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
[JsonSourceGenerationOptions(WriteIndented =false,
    Converters = [
        typeof(CustomJsonBoolConverter),
        typeof(CustomJsonDateTimeConverter)
    ]
)]
public partial class ModelSerializerContext : JsonSerializerContext
{
}
