/*
 * Declares a System.Text.Json source-generated serializer context for the model types listed on
 * the class, so serialization code can use metadata built at compile time. The class body stays
 * empty because the source generator fills in the other half of this partial class. Only the
 * listed types get generated metadata from this context, so a new model type must be added as its
 * own attribute.
 */
using DrateTo.TeacherStudio.Models;
using System.Text.Json.Serialization;

namespace DrateTo.TeacherStudio.Services;

// Output is written as compact JSON without indentation. The two custom converters apply to every
// bool and DateTime value in the listed types, unless a member chooses its own converter.
[JsonSourceGenerationOptions(
    WriteIndented = false, Converters = [
        typeof(Common.CustomJsonBoolConverter), typeof(Common.CustomJsonDateTimeConverter)
    ])]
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
