/*
 * Describes GradingCategoryAdded to System.Text.Json and exposes the type info for
 * GradingCategoryEdited. The property array gives the serializer getters, setters and declared
 * types for the five members, in declaration order. The serialize handler writes the same five
 * members straight to a Utf8JsonWriter in a fixed order, using the precomputed PropName_ names
 * instead of walking the property list. The constructor parameter list gives the positions and
 * types of the five constructor arguments, so an instance can be built from JSON through its
 * constructor.
 */
#pragma warning disable CS8600, CS8601, CS8602, CS8603, CS8604, CS8605, CS8606, CS8607, CS8608, CS8609, CS8610, CS8611, CS8612, CS8613, CS8614, CS8615, CS8616, CS8617, CS8618, CS8619, CS8620, CS8621, CS8622, CS8623, CS8624, CS8625, CS8626, CS8627, CS8628, CS8629, CS8630, CS8631, CS8632, CS8633, CA1861
namespace DrateTo.TeacherStudio.Services
{
    using DrateTo.TeacherStudio.ServiceInterfaces;
    using DrateTo.TeacherStudio.ServiceInterfaces.V1;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Immutable;
    using System.Diagnostics.CodeAnalysis;
    using System.Numerics;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Text.Encodings.Web;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;

    public partial class SerializationJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext
    {

        /// <summary>
        /// Each descriptor casts the boxed object to GradingCategoryAdded in its getter and setter,
        /// so passing any other type throws InvalidCastException. A null Converter means the
        /// converter for the member's type comes from the options.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] GradingCategoryAddedPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The length, 5, must equal the number of slots filled below. A sixth assignment would
            // throw IndexOutOfRangeException, and a missing one would leave a null entry in the
            // returned array.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[5];

            // NumberHandling left at default defers to the options, so by default CourseId is read
            // and written as a plain JSON number rather than a quoted string.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded)obj).CourseId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded)obj).CourseId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "CourseId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded).GetProperty("CourseId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            });
            // ParentGradingCategoryId is a non-nullable int, so a JSON null here fails
            // deserialization instead of meaning "no parent".
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded)obj).ParentGradingCategoryId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded)obj).ParentGradingCategoryId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ParentGradingCategoryId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded).GetProperty("ParentGradingCategoryId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            });
            // Title is a string, so unlike the int members it can hold null both in JSON and on
            // the object.
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded)obj).Title,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded)obj).Title = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Title",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded).GetProperty("Title", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            });
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded)obj).Description,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded)obj).Description = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Description",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded).GetProperty("Description", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            });
            // Weight is declared int, so a fractional value such as 12.5 cannot be read into it.
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded)obj).Weight,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded)obj).Weight = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Weight",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded).GetProperty("Weight", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            });
            // The caller receives the array in the same order the slots were filled, CourseId
            // through Weight.
            return properties;
        }

        /// <summary>
        /// Writes the object directly, in the fixed order CourseId, ParentGradingCategoryId, Title,
        /// Description, Weight, and does not use the property descriptors above. Any change to the
        /// members must be made both here and in the descriptors.
        /// </summary>
        private void GradingCategoryAddedSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded value)
        {
            // A null instance becomes the JSON literal null rather than an empty object, and no
            // property names are written.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            // Start and end must bracket all five writes. Returning between them would leave the
            // writer inside an unclosed object.
            writer.WriteStartObject();
            writer.WriteNumber(PropName_CourseId, value.CourseId);
            writer.WriteNumber(PropName_ParentGradingCategoryId, value.ParentGradingCategoryId);
            // WriteString writes JSON null when the string is null. With Title = null and
            // Description = "x", the output holds a null and then "x" under the two PropName_
            // names.
            writer.WriteString(PropName_Title, value.Title);
            writer.WriteString(PropName_Description, value.Description);
            // As with the other ints, Weight is written as a bare number, for example 40 rather
            // than "40".
            writer.WriteNumber(PropName_Weight, value.Weight);
            writer.WriteEndObject();
        }
        /// <summary>
        /// Lists the five constructor arguments, with positions 0 to 4 in declaration order.
        /// Deserialization matches these camel-case names to the JSON properties and passes the
        /// values in this order, so the positions must follow the constructor's real signature.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[] GradingCategoryAddedCtorParamInit() => new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[]
        {
            new()
            {
                // IsNullable false on the int parameters and true on the two strings means a JSON
                // null is accepted only for title and description.
                Name = "courseId",
                ParameterType = typeof(int),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false
            },
            new()
            {
                Name = "parentGradingCategoryId",
                ParameterType = typeof(int),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false
            },
            new()
            {
                Name = "title",
                ParameterType = typeof(string),
                Position = 2,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true
            },
            new()
            {
                Name = "description",
                ParameterType = typeof(string),
                Position = 3,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = true
            },
            new()
            {
                Name = "weight",
                ParameterType = typeof(int),
                Position = 4,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false
            }
        };
        /// <summary>
        /// Returns the cached type info, looking it up through Options only on first access.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited> GradingCategoryEdited
        {
            // The ??= assignment stores the result in _GradingCategoryEdited, so later reads skip
            // GetTypeInfo. The cast to the generic JsonTypeInfo throws if the options resolve a
            // different type.
            get => _GradingCategoryEdited ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited));
        }
    }
}
