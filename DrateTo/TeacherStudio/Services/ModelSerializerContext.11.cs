/*
 * Supplies System.Text.Json metadata for the AttendanceStatus and BlockerEvents models inside the
 * partial ModelSerializerContext, plus a cached accessor for Checklist. For each model, a Create_
 * method returns a JsonTypeInfo. That info comes from a converter found at run time or is built as
 * object metadata. Object metadata gets its property list lazily from a PropInit method and has a
 * SerializeHandler that writes JSON straight to a Utf8JsonWriter. The public BlockerEvents and
 * Checklist properties ask Options.GetTypeInfo once and keep the answer in backing fields. The
 * slot order in each PropInit array and the write order in each handler together decide how each
 * model looks as JSON.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

#nullable disable annotations // nullable reference types are not supported on target frameworks earlier than .NET 6
#pragma warning disable CS0618 // Ignore warnings on Obsolete members

namespace DrateTo.TeacherStudio.Services
{
    public partial class ModelSerializerContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds AttendanceStatus metadata for the given options. If a converter for the type is
        /// found at run time, its type info is used as is. Otherwise object metadata is assembled
        /// from a parameterless creator, a lazily built property list and the direct-write handler.
        /// Either way the result is stamped with this context as its originating resolver before it
        /// is returned.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.Models.AttendanceStatus> Create_AttendanceStatus(global::System.Text.Json.JsonSerializerOptions options)
        {
            // When this returns true, jsonTypeInfo is already filled from the converter and the
            // block below is skipped. A converter registered for AttendanceStatus therefore takes
            // precedence over the property-based layout.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.Models.AttendanceStatus>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.Models.AttendanceStatus> jsonTypeInfo))
            {
                // ObjectCreator and ConstructorAttributeProviderFactory are static lambdas.
                // PropertyMetadataInitializer is not, because it captures options and ignores the
                // argument it is handed, so property metadata is always built against the same
                // options passed to this method. The constructor lookup runs reflection only when
                // its attribute provider is requested, and it matches an instance constructor with
                // no parameters, public or not.
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DrateTo.TeacherStudio.Models.AttendanceStatus> objectInfo = new()
                {
                    ObjectCreator = static () => new global::DrateTo.TeacherStudio.Models.AttendanceStatus(),
                    PropertyMetadataInitializer = _ => AttendanceStatusPropInit(options),
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.AttendanceStatus).GetConstructor(global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = AttendanceStatusSerializeHandler
                };
                // CreateObjectInfo combines options and objectInfo into a JsonTypeInfo.
                // AttendanceStatusPropInit is not run here; it runs when the property list is
                // first needed.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.Models.AttendanceStatus>(options, objectInfo);
                // Null means no number handling is set at type level, so the setting on the
                // options applies.
                jsonTypeInfo.NumberHandling = null;
            }
            // Assigned on both branches, so converter-based and property-based metadata alike
            // report this context as the resolver that produced them.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Returns a one-slot array describing the attendanceStatus string member. The method can
        /// be static because it needs only the options and the static accessor lambdas.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] AttendanceStatusPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The length must equal the number of info blocks stored below, so each slot is filled
            // exactly once.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[1];

            // The getter and setter cast the boxed object to AttendanceStatus and read or assign
            // attendanceStatus directly. Converter null leaves the choice of string converter to
            // the options. JsonPropertyName null means no attribute-supplied JSON name overrides
            // the member name.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.AttendanceStatus),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.AttendanceStatus)obj).attendanceStatus,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.AttendanceStatus)obj).attendanceStatus = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "attendanceStatus",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.AttendanceStatus).GetProperty("attendanceStatus", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            // CreatePropertyInfo binds the description to the options. Slot 0 fixes this member's
            // position in the metadata.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            return properties;
        }

        /// <summary>
        /// Writes an AttendanceStatus without going through the property metadata. For example, an
        /// instance whose attendanceStatus is "Present" produces a one-member object whose only
        /// value is the string "Present", keyed by PropName_attendanceStatus.
        /// </summary>
        private void AttendanceStatusSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DrateTo.TeacherStudio.Models.AttendanceStatus value)
        {
            // A null reference becomes the JSON literal null instead of an empty object, and
            // nothing else is written for it.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // If attendanceStatus itself is null, Utf8JsonWriter.WriteString writes the JSON null
            // literal as the member value.
            writer.WriteString(PropName_attendanceStatus, value.attendanceStatus);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Public accessor for BlockerEvents metadata. The first read resolves it through
        /// Options.GetTypeInfo, casts it to the generic form and stores it in _BlockerEvents. Later
        /// reads return the stored instance without another lookup.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.Models.BlockerEvents> BlockerEvents
        {
            get => _BlockerEvents ?? (_BlockerEvents = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.Models.BlockerEvents>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents)));
        }

        /// <summary>
        /// Same two-way build as Create_AttendanceStatus, for BlockerEvents. A runtime converter
        /// wins. Otherwise object metadata is built from BlockerEventsPropInit and
        /// BlockerEventsSerializeHandler, and in both cases this context is recorded as the
        /// originating resolver.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.Models.BlockerEvents> Create_BlockerEvents(global::System.Text.Json.JsonSerializerOptions options)
        {
            // If a converter for BlockerEvents is found, the nine-member object layout below is
            // never built for these options.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.Models.BlockerEvents>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.Models.BlockerEvents> jsonTypeInfo))
            {
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DrateTo.TeacherStudio.Models.BlockerEvents> objectInfo = new()
                {
                    ObjectCreator = static () => new global::DrateTo.TeacherStudio.Models.BlockerEvents(),
                    PropertyMetadataInitializer = _ => BlockerEventsPropInit(options),
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents).GetConstructor(global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = BlockerEventsSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.Models.BlockerEvents>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }
            // Set after either branch so the returned metadata always names this context as its
            // source.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Describes nine members in this order: appointmentId, appointmentRuleId, firstDay,
        /// lastDay, startTime, endTime, title, FirstDayWithTime and LastDayWithTime. The first
        /// seven get both a getter and a setter. The last two get a getter only.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] BlockerEventsPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Nine slots, one for each info block info0 through info8.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[9];

            // The int members leave Converter and NumberHandling unset, so how they are read from
            // JSON follows the options. Each AttributeProviderFactory looks the member up by name
            // and by return type.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.BlockerEvents)obj).appointmentId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.BlockerEvents)obj).appointmentId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "appointmentId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents).GetProperty("appointmentId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            // Second int member. The same settings as appointmentId apply, and it is stored at
            // index 1.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.BlockerEvents)obj).appointmentRuleId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.BlockerEvents)obj).appointmentRuleId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "appointmentRuleId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents).GetProperty("appointmentRuleId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);

            // DateTime members firstDay and lastDay. The returnType passed to GetProperty must
            // match the member's declared type, or the lookup finds no property and the factory
            // yields null.
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.DateTime>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.BlockerEvents)obj).firstDay,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.BlockerEvents)obj).firstDay = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "firstDay",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents).GetProperty("firstDay", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.DateTime), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);

            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.DateTime>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.BlockerEvents)obj).lastDay,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.BlockerEvents)obj).lastDay = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "lastDay",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents).GetProperty("lastDay", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.DateTime), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);

            // TimeSpan members startTime and endTime. In the metadata path the options pick their
            // converter; the direct-write handler uses this context's TimeSpan metadata instead.
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.TimeSpan>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.BlockerEvents)obj).startTime,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.BlockerEvents)obj).startTime = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "startTime",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents).GetProperty("startTime", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.TimeSpan), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);

            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.TimeSpan>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.BlockerEvents)obj).endTime,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.BlockerEvents)obj).endTime = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "endTime",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents).GetProperty("endTime", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.TimeSpan), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);

            // title is a string and may be null. On reading, a JSON null is assigned through the
            // setter like any other value.
            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.BlockerEvents)obj).title,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.BlockerEvents)obj).title = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "title",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents).GetProperty("title", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);

            // Setter null means reading JSON has no way to assign FirstDayWithTime, so it only
            // takes part in writing.
            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.DateTime>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.BlockerEvents)obj).FirstDayWithTime,
                Setter = null,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "FirstDayWithTime",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents).GetProperty("FirstDayWithTime", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.DateTime), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);

            // Read-only in the same way as FirstDayWithTime. Its getter is cast-and-read like the
            // others.
            var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.DateTime>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.BlockerEvents)obj).LastDayWithTime,
                Setter = null,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "LastDayWithTime",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.BlockerEvents).GetProperty("LastDayWithTime", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.DateTime), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            // Last slot; index 8 is the ninth and final entry, matching the array length.
            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info8);

            return properties;
        }

        /// <summary>
        /// Writes a BlockerEvents object member by member, in the same order as the metadata array.
        /// A null instance becomes JSON null.
        /// </summary>
        private void BlockerEventsSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DrateTo.TeacherStudio.Models.BlockerEvents value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // The int overload writes a numeric token directly. For example, an appointmentId of
            // 42 is emitted as 42, not as the string "42".
            writer.WriteNumber(PropName_appointmentId, value.appointmentId);
            writer.WriteNumber(PropName_appointmentRuleId, value.appointmentRuleId);
            // The DateTime overload of WriteString emits the value as ISO 8601 text in quotes.
            writer.WriteString(PropName_firstDay, value.firstDay);
            writer.WriteString(PropName_lastDay, value.lastDay);
            // Utf8JsonWriter has no TimeSpan overload. The name is written on its own first so the
            // value written next becomes this member's value; writing the value without it inside
            // an object would leave an unnamed token.
            writer.WritePropertyName(PropName_startTime);
            // Writing the value is handed to JsonSerializer with this context's TimeSpan metadata,
            // which writes a single value token after the pending name.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.startTime, TimeSpan);
            writer.WritePropertyName(PropName_endTime);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.endTime, TimeSpan);
            // A null title is written as the JSON null literal.
            writer.WriteString(PropName_title, value.title);
            // FirstDayWithTime and LastDayWithTime are read through their getters at write time
            // and written as ISO 8601 text like the other DateTime members.
            writer.WriteString(PropName_FirstDayWithTime, value.FirstDayWithTime);
            writer.WriteString(PropName_LastDayWithTime, value.LastDayWithTime);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Public accessor for Checklist metadata, using the same first-read lookup and caching
        /// pattern, with _Checklist as the backing field.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.Models.Checklist> Checklist
        {
            // Once _Checklist is non-null, Options.GetTypeInfo is not called again for Checklist
            // through this accessor.
            get => _Checklist ?? (_Checklist = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.Models.Checklist>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.Models.Checklist)));
        }
    }
}
#pragma warning restore CS0618 // Restore warnings on Obsolete members
