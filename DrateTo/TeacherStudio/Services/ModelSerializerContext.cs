#nullable enable annotations

using System;
using System.Buffers;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Schema;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Converters;
using System.Text.Json.Serialization.Metadata;
using DrateTo.Common;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.Services
{
    /// <inheritdoc />
    [JsonSourceGenerationOptions(WriteIndented = false, Converters = [typeof(CustomJsonBoolConverter), typeof(CustomJsonDateTimeConverter)])]
    [JsonSerializable(typeof(Metadata))]
    [JsonSerializable(typeof(Appointment))]
    [JsonSerializable(typeof(AppointmentRule))]
    [JsonSerializable(typeof(AppointmentRuleUntilDataModel10))]
    [JsonSerializable(typeof(AppointmentRuleUntilDataModel15))]
    [JsonSerializable(typeof(AppointmentUntilDataModel10))]
    [JsonSerializable(typeof(AppointmentUntilDataModel11))]
    [JsonSerializable(typeof(AppointmentUntilDataModel15))]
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
    [JsonSerializable(typeof(StudentUntilDataModel12))]
    [JsonSerializable(typeof(StudentUntilDataModel6))]
    [System.CodeDom.Compiler.GeneratedCode("System.Text.Json.SourceGeneration", "9.0.12.26613")]
    public partial class ModelSerializerContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        private JsonTypeInfo<bool>? _Boolean;
        private JsonTypeInfo<bool?>? _NullableBoolean;
        private JsonTypeInfo<float>? _Single;
        private JsonTypeInfo<float?>? _NullableSingle;
        private JsonTypeInfo<Appointment>? _Appointment;
        private JsonTypeInfo<AppointmentRule>? _AppointmentRule;
        private JsonTypeInfo<AppointmentRuleUntilDataModel10>? _AppointmentRuleUntilDataModel10;
        private JsonTypeInfo<AppointmentRuleUntilDataModel15>? _AppointmentRuleUntilDataModel15;
        private JsonTypeInfo<AppointmentUntilDataModel10>? _AppointmentUntilDataModel10;
        private JsonTypeInfo<AppointmentUntilDataModel11>? _AppointmentUntilDataModel11;
        private JsonTypeInfo<AppointmentUntilDataModel15>? _AppointmentUntilDataModel15;
        private JsonTypeInfo<Attendance>? _Attendance;
        private JsonTypeInfo<AttendanceRemark>? _AttendanceRemark;
        private JsonTypeInfo<AttendanceStatus>? _AttendanceStatus;
        private JsonTypeInfo<BlockerEvents>? _BlockerEvents;
        private JsonTypeInfo<Checklist>? _Checklist;
        private JsonTypeInfo<ChecklistEntry>? _ChecklistEntry;
        private JsonTypeInfo<Contact>? _Contact;
        private JsonTypeInfo<Course>? _Course;
        private JsonTypeInfo<CourseAncestry>? _CourseAncestry;
        private JsonTypeInfo<CourseMembership>? _CourseMembership;
        private JsonTypeInfo<CourseUntilDataModel10>? _CourseUntilDataModel10;
        private JsonTypeInfo<Event>? _Event;
        private JsonTypeInfo<ExamsDueInAppointment>? _ExamsDueInAppointment;
        private JsonTypeInfo<GradingCriteria>? _GradingCriteria;
        private JsonTypeInfo<GradingCriteriaUntilDataModel16>? _GradingCriteriaUntilDataModel16;
        private JsonTypeInfo<GradingKey>? _GradingKey;
        private JsonTypeInfo<GradingRecord>? _GradingRecord;
        private JsonTypeInfo<GradingRecordUntilDataModel16>? _GradingRecordUntilDataModel16;
        private JsonTypeInfo<GradingRecordUntilDataModel17>? _GradingRecordUntilDataModel17;
        private JsonTypeInfo<GradingSystem>? _GradingSystem;
        private JsonTypeInfo<Holiday>? _Holiday;
        private JsonTypeInfo<Metadata>? _Metadata;
        private JsonTypeInfo<RemarkStatus>? _RemarkStatus;
        private JsonTypeInfo<RepetitionType>? _RepetitionType;
        private JsonTypeInfo<Seat>? _Seat;
        private JsonTypeInfo<Student>? _Student;
        private JsonTypeInfo<StudentUntilDataModel12>? _StudentUntilDataModel12;
        private JsonTypeInfo<StudentUntilDataModel6>? _StudentUntilDataModel6;
        private JsonTypeInfo<DateTime>? _DateTime;
        private JsonTypeInfo<DateTime?>? _NullableDateTime;
        private JsonTypeInfo<TimeSpan>? _TimeSpan;
        private JsonTypeInfo<int>? _Int32;
        private JsonTypeInfo<int?>? _NullableInt32;
        private JsonTypeInfo<string>? _String;

        private const System.Reflection.BindingFlags InstanceMemberBindingFlags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
#nullable disable annotations // Marked as disable as it's expected this API is accessed with 'default'
        public JsonTypeInfo<bool> Boolean => _Boolean ?? (_Boolean = (JsonTypeInfo<bool>)Options.GetTypeInfo(typeof(bool)));
#nullable enable annotations
        private JsonTypeInfo<bool> Create_Boolean(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<bool>(options, out JsonTypeInfo<bool>? jsonTypeInfo))
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<bool>(options, JsonMetadataServices.BooleanConverter);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
#nullable disable annotations // Marked as disable as it's expected this API is accessed with 'default'
        public JsonTypeInfo<bool?> NullableBoolean => _NullableBoolean ?? (_NullableBoolean = (JsonTypeInfo<bool?>)Options.GetTypeInfo(typeof(bool?)));
#nullable enable annotations
        private JsonTypeInfo<bool?> Create_NullableBoolean(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<bool?>(options, out JsonTypeInfo<bool?>? jsonTypeInfo))
            {
                JsonConverter<bool?> converter = JsonMetadataServices.GetNullableConverter<bool>(options);
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<bool?>(options, converter);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
#nullable disable annotations // Marked as disable as it's expected this API is accessed with 'default'
        public JsonTypeInfo<float> Single => _Single ?? (_Single = (JsonTypeInfo<float>)Options.GetTypeInfo(typeof(float)));
#nullable enable annotations
        private JsonTypeInfo<float> Create_Single(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<float>(options, out JsonTypeInfo<float>? jsonTypeInfo))
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<float>(options, JsonMetadataServices.SingleConverter);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
#nullable disable annotations // Marked as disable as it's expected this API is accessed with 'default'
        public JsonTypeInfo<float?> NullableSingle => _NullableSingle ?? (_NullableSingle = (JsonTypeInfo<float?>)Options.GetTypeInfo(typeof(float?)));
#nullable enable annotations
        private JsonTypeInfo<float?> Create_NullableSingle(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<float?>(options, out JsonTypeInfo<float?>? jsonTypeInfo))
            {
                JsonConverter<float?> converter = JsonMetadataServices.GetNullableConverter<float>(options);
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<float?>(options, converter);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
#nullable disable annotations // Marked as disable as it's expected this API is accessed with 'default'
        public JsonTypeInfo<Appointment> Appointment => _Appointment ?? (_Appointment = (JsonTypeInfo<Appointment>)Options.GetTypeInfo(typeof(Appointment)));
#nullable enable annotations
        private JsonTypeInfo<Appointment> Create_Appointment(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<Appointment>(options, out JsonTypeInfo<Appointment>? jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<Appointment>
                {
                    ObjectCreator = () => new Appointment(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => AppointmentPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = () => typeof(Appointment).GetConstructor(InstanceMemberBindingFlags, binder: null, Type.EmptyTypes, modifiers: null),
                    SerializeHandler = null
                };
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<Appointment>(options, objectInfo);
            jsonTypeInfo.NumberHandling = default;
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
