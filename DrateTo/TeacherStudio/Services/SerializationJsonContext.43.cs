/*
 * Supplies System.Text.Json contract metadata and fast-path writers for the course event records
 * CourseAdded, CourseContinued and CourseDeleted, as part of SerializationJsonContext. Each public
 * property lazily asks Options for its type's metadata and caches it. Options then reaches the
 * matching Create_ method, which builds object metadata from the PropInit, CtorParamInit and
 * SerializeHandler members. A type is therefore described once per context, and its records are
 * rebuilt through their constructors on deserialization.
 */
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces.V1;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace DrateTo.TeacherStudio.Services;

public partial class SerializationJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
{
    /// <summary>
    /// Writes CourseAdded directly to the writer. A null instance becomes a JSON null rather than
    /// an empty object. Otherwise the three members are written in a fixed order under the names
    /// held in the PropName_ fields.
    /// </summary>
    private void CourseAddedSerializeHandler(Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();
        writer.WriteString(PropName_Title, value.Title);
        writer.WriteString(PropName_Color, value.Color);
        // GradingSystem goes out as a bare JSON number, so a value of 2 is written as 2 rather
        // than "2".
        writer.WriteNumber(PropName_GradingSystem, value.GradingSystem);

        writer.WriteEndObject();
    }

    /// <summary>
    /// Describes the three CourseAdded constructor parameters. Position gives the slot each
    /// parameter takes in the argument array. Incoming JSON properties are bound to these
    /// parameters by name, ignoring case, so Title feeds "title".
    /// </summary>
    private static JsonParameterInfoValues[] CourseAddedCtorParamInit() => new JsonParameterInfoValues[]
    {
        new()
        {
            // The title and color parameters accept null. gradingSystem is a non-nullable int, so
            // a JSON null for it cannot be bound.
            Name = "title",
            ParameterType = typeof(string),
            Position = 0,
            HasDefaultValue = false,
            DefaultValue = null,
            IsNullable = true,
        },
        new()
        {
            Name = "color",
            ParameterType = typeof(string),
            Position = 1,
            HasDefaultValue = false,
            DefaultValue = null,
            IsNullable = true,
        },
        new()
        {
            Name = "gradingSystem",
            ParameterType = typeof(int),
            Position = 2,
            HasDefaultValue = false,
            DefaultValue = null,
            IsNullable = false,
        }
    };

    /// <summary>
    /// Defines the source generated JSON serialization contract metadata for a given type.
    /// </summary>
    public JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseContinued> CourseContinued
    {
        // The first read obtains the metadata through Options and stores it in _CourseContinued.
        // Later reads reuse that cached instance without resolving again.
        get => _CourseContinued ??= (JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseContinued>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseContinued));
    }

    private JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseContinued> Create_CourseContinued(JsonSerializerOptions options)
    {
        // If the options carry a converter registered at runtime for CourseContinued, the metadata
        // comes from that converter and the object description below is skipped.
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseContinued>(options, out JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseContinued> jsonTypeInfo))
        {
            // ObjectCreator is null, so deserialization can only build a CourseContinued by
            // calling its int constructor. args[0] is the value bound to the courseId parameter at
            // position 0.
            JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseContinued> objectInfo = new()
            {
                ObjectCreator = null,
                ObjectWithParameterizedConstructorCreator = static args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseContinued((int)args[0]),
                PropertyMetadataInitializer = _ => CourseContinuedPropInit(options),
                ConstructorParameterMetadataInitializer = CourseContinuedCtorParamInit,
                ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseContinued).GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, [typeof(int)], modifiers: null),
                SerializeHandler = CourseContinuedSerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
            // A null NumberHandling leaves number handling to whatever the options specify.
            jsonTypeInfo.NumberHandling = null;
        }
        // Runs on both branches, so metadata from a runtime converter is also attributed to this
        // context.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Builds metadata for the single CourseId property. A null Converter means the default int
    /// converter from the options is used. A null JsonPropertyName means the name comes from
    /// "CourseId" plus any naming policy.
    /// </summary>
    private static JsonPropertyInfo[] CourseContinuedPropInit(JsonSerializerOptions options)
    {
        var properties = new JsonPropertyInfo[1];
        JsonPropertyInfoValues<int> info0 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseContinued),
            Converter = null,
            Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseContinued)obj).CourseId,
            Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseContinued)obj).CourseId = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "CourseId",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseContinued).GetProperty("CourseId", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: [], modifiers: null),
        };
        // The options are passed in so the property picks up their settings when its metadata is
        // created.
        properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

        return properties;
    }

    /// <summary>
    /// Fast-path writer for CourseContinued. It emits null for a null instance, otherwise an object
    /// holding only CourseId as a number. For example, CourseId 7 is written as 7.
    /// </summary>
    private void CourseContinuedSerializeHandler(Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseContinued? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();
        writer.WriteNumber(PropName_CourseId, value.CourseId);

        writer.WriteEndObject();
    }

    /// <summary>
    /// courseId is the only constructor parameter, at position 0. That position matches the args[0]
    /// cast in Create_CourseContinued.
    /// </summary>
    private static JsonParameterInfoValues[] CourseContinuedCtorParamInit() => new JsonParameterInfoValues[]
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

    /// <summary>
    /// Defines the source generated JSON serialization contract metadata for a given type.
    /// </summary>
    public JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseDeleted> CourseDeleted
    {
        // Same lazy caching as CourseContinued, using _CourseDeleted as the cache.
        get => _CourseDeleted ??= (JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseDeleted>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseDeleted));
    }

    private JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseDeleted> Create_CourseDeleted(JsonSerializerOptions options)
    {
        // A runtime converter registered for CourseDeleted takes precedence over the object
        // description.
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseDeleted>(options, out JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseDeleted> jsonTypeInfo))
        {
            // CourseDeleted is built through its (int, bool) constructor. args[0] is cast to int
            // and args[1] to bool, so argument order must match the constructor parameter
            // positions.
            JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseDeleted> objectInfo = new()
            {
                ObjectCreator = null,
                ObjectWithParameterizedConstructorCreator = static args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseDeleted((int)args[0], (bool)args[1]),
                PropertyMetadataInitializer = _ => CourseDeletedPropInit(options),
                ConstructorParameterMetadataInitializer = CourseDeletedCtorParamInit,
                ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseDeleted).GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, binder: null, [typeof(int), typeof(bool)], modifiers: null),
                SerializeHandler = CourseDeletedSerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
            // Number handling is deferred to the options, as for CourseContinued.
            jsonTypeInfo.NumberHandling = null;
        }
        // Marks this context as the resolver that produced the metadata, whichever branch created
        // it.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
}
