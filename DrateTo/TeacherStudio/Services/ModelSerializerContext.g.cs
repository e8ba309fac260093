#pragma warning disable CS0162 // Unreachable code
#pragma warning disable CS0219 // Variable assigned but never used
#nullable enable annotations

namespace DrateTo.TeacherStudio.Services
{
    public partial class ModelSerializerContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] GradingCriteriaPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[12];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.GradingCriteria),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.GradingCriteria)obj).gradingKeyFk,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.GradingCriteria)obj).gradingKeyFk = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "gradingKeyFk",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteria).GetProperty("gradingKeyFk", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(int?), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int?>(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.GradingCriteria),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.GradingCriteria)obj).gradingKeyMaxPoints,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.GradingCriteria)obj).gradingKeyMaxPoints = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "gradingKeyMaxPoints",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteria).GetProperty("gradingKeyMaxPoints", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(int?), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int?>(options, info1);

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.GradingCriteria),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.GradingCriteria)obj).UsesGradingKey,
                Setter = null,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "UsesGradingKey",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteria).GetProperty("UsesGradingKey", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(options, info2);

            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).courseFK,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).courseFK = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "courseFK",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16).GetProperty("courseFK", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(int?), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int?>(options, info3);

            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).gradingsystemFK,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).gradingsystemFK = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "gradingsystemFK",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16).GetProperty("gradingsystemFK", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string?>(options, info4);

            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).gradingcriteriaFK,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).gradingcriteriaFK = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "gradingcriteriaFK",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16).GetProperty("gradingcriteriaFK", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(int?), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int?>(options, info5);

            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).title,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).title = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "title",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16).GetProperty("title", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string?>(options, info6);

            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).description,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).description = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "description",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16).GetProperty("description", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string?>(options, info7);

            var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).weight,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).weight = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "weight",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16).GetProperty("weight", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(int), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info8);

            var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).isCategory,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)obj).isCategory = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "isCategory",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16).GetProperty("isCategory", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(options, info9);

            var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Level",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16).GetProperty("Level", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(int), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info10);

            var info11 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::DrateTo.TeacherStudio.Models.Model),
                Converter = null,
                Getter = static obj => ((global::DrateTo.TeacherStudio.Models.Model)obj).id,
                Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.Models.Model)obj).id = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "id",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::DrateTo.TeacherStudio.Models.Model).GetProperty("id", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(int), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[11] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info11);
            return properties;
        }

        private void GradingCriteriaSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::DrateTo.TeacherStudio.Models.GradingCriteria value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WritePropertyName(PropName_gradingKeyFk);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.gradingKeyFk, NullableInt32);
            writer.WritePropertyName(PropName_gradingKeyMaxPoints);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.gradingKeyMaxPoints, NullableInt32);
            writer.WriteBoolean(PropName_UsesGradingKey, value.UsesGradingKey);
            writer.WritePropertyName(PropName_courseFK);
            global::System.Text.Json.JsonSerializer.Serialize(writer, ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)value).courseFK, NullableInt32);
            writer.WriteString(PropName_gradingsystemFK, ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)value).gradingsystemFK);
            writer.WritePropertyName(PropName_gradingcriteriaFK);
            global::System.Text.Json.JsonSerializer.Serialize(writer, ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)value).gradingcriteriaFK, NullableInt32);
            writer.WriteString(PropName_title, ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)value).title);
            writer.WriteString(PropName_description, ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)value).description);
            writer.WriteNumber(PropName_weight, ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)value).weight);
            writer.WriteBoolean(PropName_isCategory, ((global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16)value).isCategory);
            writer.WriteNumber(PropName_id, ((global::DrateTo.TeacherStudio.Models.Model)value).id);
            writer.WriteEndObject();
        }

        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16> GradingCriteriaUntilDataModel16 => _GradingCriteriaUntilDataModel16 ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.Models.GradingCriteriaUntilDataModel16));
    }
}
