/*
 * Supplies System.Text.Json metadata for two appointment message types so they can be read and
 * written without reflection-driven discovery. For AppointmentsDayChanged it provides a property
 * array, a direct writer and a constructor parameter list. For AppointmentsDeleted it exposes a
 * cached type-info property and a factory that bundles that type's property list, constructor list
 * and writer into one object description. The cached property resolves through Options, and the
 * factory marks its result as coming from this context.
 */
#pragma warning disable
namespace DrateTo.TeacherStudio.Services
{
    using System;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;
    using System.Diagnostics.CodeAnalysis;
    using System.Text.Json;
    using DrateTo.TeacherStudio.ServiceInterfaces;
    using DrateTo.TeacherStudio.ServiceInterfaces.V1;
    
    public partial class SerializationJsonContext
    {
        /// <summary>
        /// Builds one JsonPropertyInfo per property, in the order AppointmentRuleId, DayOfWeek,
        /// FirstDay. Each getter and setter casts the incoming object to AppointmentsDayChanged, so
        /// passing any other type throws InvalidCastException.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] AppointmentsDayChangedPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The length 3 must equal the number of assignments below; adding a property without
            // raising it throws IndexOutOfRangeException at the new index.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[3];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                // A null Converter, IgnoreCondition and NumberHandling leave each choice to
                // whatever the options passed in resolve for int.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDayChanged),
                Converter = null,
                Getter = static (obj) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDayChanged)obj).AppointmentRuleId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDayChanged)obj).AppointmentRuleId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AppointmentRuleId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDayChanged).GetProperty("AppointmentRuleId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            // The result is bound to this options instance, so the array belongs to that options
            // object only.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info0);

            // No converter is set for the enum, so its JSON form follows the options; with default
            // options System.Text.Json writes enums as numbers.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.DayOfWeek>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDayChanged),
                Converter = null,
                Getter = static (obj) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDayChanged)obj).DayOfWeek,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDayChanged)obj).DayOfWeek = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DayOfWeek",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDayChanged).GetProperty("DayOfWeek", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.DayOfWeek), global::System.Array.Empty<global::System.Type>(), null),
            };

            // Slot 1 holds DayOfWeek, matching its position in the constructor parameter list
            // below.
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.DayOfWeek>(options, info1);

            // FirstDay uses DateTime, so its text form follows the DateTime handling of the
            // options.
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.DateTime>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDayChanged),
                Converter = null,
                Getter = static (obj) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDayChanged)obj).FirstDay,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDayChanged)obj).FirstDay = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "FirstDay",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDayChanged).GetProperty("FirstDay", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.DateTime), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.DateTime>(options, info2);

            return properties;
        }

        /// <summary>
        /// Writes the object straight to the writer, bypassing the property array. A null value
        /// becomes a JSON null and nothing else is written. Otherwise the output is one object with
        /// three members in fixed order; for example, AppointmentRuleId 7 is written as the number
        /// 7 under the name stored in PropName_AppointmentRuleId.
        /// </summary>
        private void AppointmentsDayChangedSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDayChanged? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }


            writer.WriteStartObject();

            // The int goes out as a raw JSON number, with no converter lookup.
            writer.WriteNumber(PropName_AppointmentRuleId, value.AppointmentRuleId);

            writer.WritePropertyName(PropName_DayOfWeek);
            // Unlike its neighbours, the enum is sent through JsonSerializer with this context's
            // DayOfWeek member as the metadata argument, so a converter configured for DayOfWeek
            // takes effect here. It must follow WritePropertyName directly, or the value would
            // lack a name.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.DayOfWeek, DayOfWeek);
            // Utf8JsonWriter writes a DateTime as an ISO 8601 string.
            writer.WriteString(PropName_FirstDay, value.FirstDay);
            // Closes the object opened by WriteStartObject; the two calls must stay paired.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Lists the constructor parameters by position 0 to 2. Deserialization matches each one to
        /// a JSON property by name without regard to case, so appointmentRuleId pairs with
        /// AppointmentRuleId. None of the three declares a default value.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[] AppointmentsDayChangedCtorParamInit() => new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[]
        {
            new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues
            {
                Name = "appointmentRuleId",
                ParameterType = typeof(int),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
            new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues
            {
                Name = "dayOfWeek",
                ParameterType = typeof(global::System.DayOfWeek),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
            new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues
            {
                Name = "firstDay",
                ParameterType = typeof(global::System.DateTime),
                Position = 2,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            },
        };

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for
        /// a given type.
        /// </summary>
        public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDeleted> AppointmentsDeleted
        {
            // The first read resolves through Options and stores the result in
            // _AppointmentsDeleted. Later reads return the stored instance and do not consult
            // Options again.
            get => _AppointmentsDeleted ??= (System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDeleted>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDeleted));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDeleted> Create_AppointmentsDeleted(global::System.Text.Json.JsonSerializerOptions options)
        {
            // If the options supply a custom converter for AppointmentsDeleted, this call yields
            // its type info and the object description below is skipped.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDeleted>(options, out JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDeleted>? jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDeleted>
                {
                    // Instances are never made without arguments. They come from the two-argument
                    // constructor, where args[0] is cast to Int32 and args[1] to DateTime. Those
                    // slots must follow the positions in AppointmentsDeletedCtorParamInit, or the
                    // casts throw.
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static (args) => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDeleted(
                            (global::System.Int32)args[0],
                            (global::System.DateTime)args[1]),
                    PropertyMetadataInitializer = (_) => AppointmentsDeletedPropInit(options),
                    ConstructorParameterMetadataInitializer = AppointmentsDeletedCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDeleted).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, new global::System.Type[]{typeof(global::System.Int32),typeof(global::System.DateTime)}, null),
                    SerializeHandler = AppointmentsDeletedSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDeleted>(options, objectInfo);
                // A null NumberHandling leaves number handling to the options.
                jsonTypeInfo.NumberHandling = null;
            }


            
            // Set on both paths, including a custom-converter result, so every returned type info
            // names this context as its origin.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
#pragma warning restore
