/*
 * Supplies System.Text.Json metadata and fast-path writers for two contract types, CourseHidden
 * and CourseImported. For CourseHidden, a property initializer and a constructor-parameter
 * initializer describe its single CourseId member, and a serialize handler writes the object
 * directly. The CourseImported property fetches type info from Options once and caches it.
 * Create_CourseImported builds that type info: object metadata wired to a six-argument
 * constructor, property and parameter initializers, and a direct serialize handler, unless the
 * runtime converter check yields type info first.
 */
#pragma warning disable CS0162 // Unreachable code
#pragma warning disable CS0219 // Variable is assigned but its value is never used
#pragma warning disable IDE0060 // Unused parameter
#pragma warning disable IL2026 // Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code
#pragma warning disable IL2072 // Target parameter argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of method 'System.Type.GetProperty' does not have matching annotations. The source value must declare at least the same requirements as those declared on the target location it is assigned to.
#nullable disable annotations // nullable types are not supported on target type

namespace DrateTo.TeacherStudio.Services
{
    using DrateTo.TeacherStudio.ServiceInterfaces;
    using DrateTo.TeacherStudio.ServiceInterfaces.V1;
    using System;
    using System.Reflection;
    using System.Text.Json;
    using System.Text.Json.Nodes;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Converters;
    using System.Text.Json.Serialization.Metadata;

    public partial class SerializationJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Returns a one-element array because only CourseId is described. The getter and setter
        /// cast obj straight to CourseHidden, so they may only be handed instances of that type.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] CourseHiddenPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[1];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Int32>
            {
                // With JsonPropertyName null, the JSON name comes from PropertyName "CourseId",
                // subject to any naming policy set on options.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseHidden),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseHidden)obj).CourseId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseHidden)obj).CourseId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CourseId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseHidden).GetProperty("CourseId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), null),
            };
            // CreatePropertyInfo binds these values to the supplied options, so the resulting
            // metadata belongs to that options instance.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            return properties;
        }
        /// <summary>
        /// Writes the object without going through per-property metadata. The JSON name comes from
        /// PropName_CourseId, so it must stay consistent with the property metadata above.
        /// </summary>
        private void CourseHiddenSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseHidden value)
        {
            // A null instance is written as JSON null. The early return keeps the writer from
            // opening an object for it.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // CourseId is an int and is written as a JSON number, so a value of 42 produces 42
            // rather than "42".
            writer.WriteNumber(PropName_CourseId, value.CourseId);

            writer.WriteEndObject();
        }

        /// <summary>
        /// Describes the constructor's single parameter. During deserialization it is matched to
        /// the CourseId property by name, which System.Text.Json does case-insensitively, so
        /// "courseId" pairs with "CourseId".
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[] CourseHiddenCtorParamInit() => new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[]
        {
            new()
            {
                Name = "courseId",
                ParameterType = typeof(int),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false,
            }
        };
        /// <remarks>
        /// Type is used for serialization purposes.
        /// </remarks>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseImported> CourseImported
        {
            // The ??= stores the first resolved info in _CourseImported, and later reads reuse it.
            // The cast succeeds because GetTypeInfo for CourseImported yields a JsonTypeInfo of
            // that exact type.
            get => _CourseImported ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseImported>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseImported));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseImported> Create_CourseImported(global::System.Text.Json.JsonSerializerOptions options)
        {
            // When this call returns true, its jsonTypeInfo is used as is and the object metadata
            // below is never built. Both paths still reach the OriginatingResolver assignment.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseImported>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseImported> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseImported>
                {
                    // With ObjectCreator null, instances can only be created through the
                    // parameterized constructor. args[0] to args[5] are cast to int, string,
                    // string, int, bool and bool in turn. The positions declared in
                    // CourseImportedCtorParamInit must follow this order, or a cast will throw or
                    // assign the wrong value.
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseImported((global::System.Int32)args[0], (global::System.String)args[1], (global::System.String)args[2], (global::System.Int32)args[3], (global::System.Boolean)args[4], (global::System.Boolean)args[5]),
                    PropertyMetadataInitializer = _ => CourseImportedPropInit(options),
                    ConstructorParameterMetadataInitializer = CourseImportedCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseImported).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, new global::System.Type[] { typeof(global::System.Int32), typeof(global::System.String), typeof(global::System.String), typeof(global::System.Int32), typeof(global::System.Boolean), typeof(global::System.Boolean) }, null),
                    SerializeHandler = CourseImportedSerializeHandler,
                };

                // CreateObjectInfo combines the creator, the initializers and the handler into one
                // metadata object for these options.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // A null NumberHandling leaves number handling to the setting on options.
                jsonTypeInfo.NumberHandling = null;
            }

            // Records this context as the source of the metadata, on both the converter path and
            // the object-metadata path.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
#pragma warning restore CS0162 // Unreachable code
#pragma warning restore CS0219 // Variable is assigned but its value is never used
#pragma warning restore IDE0060 // Unused parameter
#pragma warning restore IL2026 // Members annotated with 'RequiresUnreferencedCodeAttribute' require dynamic access otherwise can break functionality when trimming application code
#pragma warning restore IL2072 // Target parameter argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The return value of method 'System.Type.GetProperty' does not have matching annotations. The source value must declare at least the same requirements as those declared on the target location it is assigned to.
