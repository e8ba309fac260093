/*
 * Declares a System.Text.Json source-generated serialization context for the model types listed
 * below. Each JsonSerializable attribute makes the source generator emit serialization metadata
 * for that type. The generated members complete this partial class, so callers can pass the
 * context or its typed properties to JsonSerializer instead of relying on reflection. The shared
 * options produce compact, unindented output and register two custom converters for every type
 * listed here.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using DrateTo.Common;
using CrossPlatform;
using DrateTo.TeacherStudio.Models;
using System.Collections.Immutable;
using System.Text.Encodings.Web;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization.Converters;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ViewModels;
using Avalonia.Media;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.Messages;
using DrateTo.TeacherStudio.ViewModels;
using DrateTo.TeacherStudio.ViewModels.Rules;
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.Common;
using DrateTo.Common.Models;
using Microsoft.Extensions.Logging.Abstractions;
using DrateTo.TeacherStudio.ServiceInterfaces2;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.Services
{
    // The converters registered here apply to every type in this context, so changing or removing
    // one changes the JSON format of all these models at once, including data they read back. A
    // model type that is neither listed nor reachable from a listed type gets no generated
    // metadata and cannot be serialized through this context.
    [JsonSourceGenerationOptions(WriteIndented = false, Converters = [
        typeof(CustomJsonBoolConverter),
         typeof(CustomJsonDateTimeConverter)])]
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
