/*
 * Declares a System.Text.Json source-generated serializer context for the studio's model types,
 * including the numbered UntilDataModel variants alongside their current counterparts. The
 * generator completes the partial class at build time with metadata for each listed type. Callers
 * pass this context, or one of its generated type-info properties, to JsonSerializer instead of
 * relying on runtime reflection.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.Services;

// These options apply to every listed type: output is written compact on one line, and the two
// custom converters take over any bool or DateTime handling they are built for. A model type
// missing from this list gets no generated metadata, so serializing it through this context fails.
[JsonSourceGenerationOptions(WriteIndented = false, Converters = [typeof(Common.CustomJsonBoolConverter), typeof(Common.CustomJsonDateTimeConverter)])]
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

public partial class ModelSerializerContext : JsonSerializerContext { }
