/*
 * Declares a System.Text.Json source-generated serializer context for the model types, so their
 * serialization metadata is produced at compile time instead of by runtime reflection. Callers
 * pass this context, or one of its generated type-info properties, to JsonSerializer, and the
 * options set on the class apply to every listed type.
 */
using System.Text.Json.Serialization;

namespace DrateTo.TeacherStudio.Services;

// WriteIndented false keeps the output compact. The bool and DateTime converters are registered
// for the whole context, so every listed type uses them. Only the types named in the
// JsonSerializable attributes below get metadata here, so a new model type must be added to this
// list before it can be serialized through this context.
[JsonSourceGenerationOptions
(
    WriteIndented = false,
    Converters = [ typeof( Common.CustomJsonBoolConverter ), typeof( Common.CustomJsonDateTimeConverter ) ]
)]
[JsonSerializable( typeof( Models.Metadata ) )]
[JsonSerializable( typeof( Models.Appointment ) )]
[JsonSerializable( typeof( Models.AppointmentUntilDataModel10 ) )]
[JsonSerializable( typeof( Models.AppointmentUntilDataModel11 ) )]
[JsonSerializable( typeof( Models.AppointmentUntilDataModel15 ) )]
[JsonSerializable( typeof( Models.AppointmentRule ) )]
[JsonSerializable( typeof( Models.AppointmentRuleUntilDataModel10 ) )]
[JsonSerializable( typeof( Models.AppointmentRuleUntilDataModel15 ) )]
[JsonSerializable( typeof( Models.Attendance ) )]
[JsonSerializable( typeof( Models.AttendanceRemark ) )]
[JsonSerializable( typeof( Models.AttendanceStatus ) )]
[JsonSerializable( typeof( Models.BlockerEvents ) )]
[JsonSerializable( typeof( Models.Checklist ) )]
[JsonSerializable( typeof( Models.ChecklistEntry ) )]
[JsonSerializable( typeof( Models.Contact ) )]
[JsonSerializable( typeof( Models.Course ) )]
[JsonSerializable( typeof( Models.CourseUntilDataModel10 ) )]
[JsonSerializable( typeof( Models.CourseAncestry ) )]
[JsonSerializable( typeof( Models.CourseMembership ) )]
[JsonSerializable( typeof( Models.Event ) )]
[JsonSerializable( typeof( Models.ExamsDueInAppointment ) )]
[JsonSerializable( typeof( Models.GradingCriteria ) )]
[JsonSerializable( typeof( Models.GradingCriteriaUntilDataModel16 ) )]
[JsonSerializable( typeof( Models.GradingKey ) )]
[JsonSerializable( typeof( Models.GradingRecord ) )]
[JsonSerializable( typeof( Models.GradingRecordUntilDataModel16 ) )]
[JsonSerializable( typeof( Models.GradingRecordUntilDataModel17 ) )]
[JsonSerializable( typeof( Models.GradingSystem ) )]
[JsonSerializable( typeof( Models.Holiday ) )]
[JsonSerializable( typeof( Models.RemarkStatus ) )]
[JsonSerializable( typeof( Models.RepetitionType ) )]
[JsonSerializable( typeof( Models.Seat ) )]
[JsonSerializable( typeof( Models.Student ) )]
[JsonSerializable( typeof( Models.StudentUntilDataModel6 ) )]
[JsonSerializable( typeof( Models.StudentUntilDataModel12 ) )]
public partial class ModelSerializerContext : JsonSerializerContext
{
}
