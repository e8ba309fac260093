/*
 * Supplies System.Text.Json metadata for two message types, GradeWeightChanged and
 * GradingCategoryAdded, as part of a serializer context that also acts as a type-info resolver.
 * Each Create_ method first asks whether a runtime custom converter already covers the type. If
 * none does, it builds object metadata from delegates: a constructor-based creator, property and
 * constructor-parameter initializers, and a direct serialize handler. Either way, the result is
 * stamped with this context as its originating resolver. The public GradingCategoryAdded property
 * caches the type info it gets from Options on first read.
 */
#pragma warning disable CS9270 // Field is not explicitly initialized with default.
#pragma warning disable CS9266 // Property is not explicitly initialized with nullable-aware default.
namespace DrateTo.TeacherStudio.Services
{
    public partial class SerializationJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Returns the metadata System.Text.Json uses to read and write GradeWeightChanged under
        /// the given options, reusing converter-based metadata when the options supply it.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged> Create_GradeWeightChanged(global::System.Text.Json.JsonSerializerOptions options)
        {
            // When this call yields a type info through its out parameter, that info is used as is
            // and none of the object metadata below is built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged>
                {
                    // With no parameterless creator, reading always goes through the constructor.
                    // Slot 0 holds the GradingCriteriaId value and slot 1 the Weight value, so
                    // JSON carrying 3 and 40 becomes new GradeWeightChanged(3, 40).
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged((int)args[0], (int)args[1]),
                    PropertyMetadataInitializer = _ => GradeWeightChangedPropInit(options),
                    ConstructorParameterMetadataInitializer = GradeWeightChangedCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, new global::System.Type[]{typeof(int), typeof(int)}, null),
                    SerializeHandler = GradeWeightChangedSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged>(options, objectInfo);
                // A null here means the type sets no number handling of its own.
                jsonTypeInfo.NumberHandling = null;
            }

            // Set on both paths, so converter-based metadata also reports this context as its
            // source.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Builds the two property descriptors in a fixed order, GradingCriteriaId at index 0 and
        /// Weight at index 1.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] GradeWeightChangedPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged)obj).GradingCriteriaId,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged)obj).GradingCriteriaId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "GradingCriteriaId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged).GetProperty("GradingCriteriaId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            // Binds the descriptor to the same options as the parent type info.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info0);


            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged)obj).Weight,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged)obj).Weight = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Weight",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged).GetProperty("Weight", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info1);

            return properties;
        }

        /// <summary>
        /// Writes null for a null instance; otherwise writes an object with GradingCriteriaId first
        /// and Weight second. The member names are read from the PropName_ fields rather than from
        /// the property metadata.
        /// </summary>
        private void GradeWeightChangedSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // For a value built as (3, 40), this writes 3 and the next line writes 40.
            writer.WriteNumber(PropName_GradingCriteriaId, value.GradingCriteriaId);
            writer.WriteNumber(PropName_Weight, value.Weight);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Describes the two constructor parameters. Each Position is the slot the parameter takes
        /// in the args array used by the creator, and Name ties the parameter to its property.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[] GradeWeightChangedCtorParamInit() => new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues[]
        {
            new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues
            {
                // Neither parameter declares a default value or accepts null, since both are int.
                Name = "gradingCriteriaId",
                ParameterType = typeof(int),
                Position = 0,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false
            },
            new global::System.Text.Json.Serialization.Metadata.JsonParameterInfoValues
            {
                Name = "weight",
                ParameterType = typeof(int),
                Position = 1,
                HasDefaultValue = false,
                DefaultValue = null,
                IsNullable = false
            }
        };

        /// <summary>
        /// Caches the type info in _GradingCategoryAdded through ??=. The first read resolves it
        /// via Options.GetTypeInfo and casts it to the typed form, and later reads return the
        /// cached instance.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded> GradingCategoryAdded
        {
            get => _GradingCategoryAdded ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded));
        }

        /// <summary>
        /// Follows the same steps as Create_GradeWeightChanged, but GradingCategoryAdded is built
        /// from five constructor arguments.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded> Create_GradingCategoryAdded(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded>
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded((int)args[0], (int)args[1], (string)args[2], (string)args[3], (int)args[4]),
                    PropertyMetadataInitializer = _ => GradingCategoryAddedPropInit(options),
                    ConstructorParameterMetadataInitializer = GradingCategoryAddedCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, new global::System.Type[]{typeof(int), typeof(int), typeof(string), typeof(string), typeof(int)}, null),
                    SerializeHandler = GradingCategoryAddedSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded>(options, objectInfo);
                // Null leaves number handling to the options, as for GradeWeightChanged.
                jsonTypeInfo.NumberHandling = null;
            }

            // Stamped on both the converter path and the object-metadata path.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
#pragma warning restore CS9266 // Property is not explicitly initialized with nullable-aware default.
#pragma warning restore CS9270 // Field is not explicitly initialized with default.
