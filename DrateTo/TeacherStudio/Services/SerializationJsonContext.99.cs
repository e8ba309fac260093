/*
 * Describes how one record type with an integer StudentId and three nullable strings (FirstName,
 * LastName and Id) is turned into JSON and built back from it. Property metadata gives the
 * serializer a getter and setter for each member. A direct writer emits the same four members
 * without consulting that metadata. Constructor parameter metadata lets reading pass values in by
 * position. A lazily cached accessor exposes the type info of a second record type through the
 * shared options.
 */
using System;
using System.Collections.Immutable;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces.V1;

namespace DrateTo.TeacherStudio.Services
{
    public partial class SerializationJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds one descriptor per member, typed to match it. Each getter and setter casts the
        /// boxed object to StudentRenamed before touching the member. No JSON name or ignore
        /// condition is set, so the names and null handling come from the options.
        /// </summary>
        private static JsonPropertyInfo[] StudentRenamedPropInit(JsonSerializerOptions options)
        {
        // The array length must equal the number of assignments below, and the index order is the
        // order in which the properties appear in the metadata.
        var properties = new JsonPropertyInfo[4];
        // The attribute provider factory finds the property by name, binding flags and exact type
        // through reflection, and it only runs when the factory is invoked.
        properties[0] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int> { IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed), Converter = null, Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed)obj).StudentId, Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed)obj).StudentId = value!, IgnoreCondition = null, HasJsonInclude = false, IsExtensionData = false, NumberHandling = null, PropertyName = "StudentId", JsonPropertyName = null, AttributeProviderFactory = () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed).GetProperty("StudentId", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(int), Type.EmptyTypes, null), });
        // The setter's null-forgiving operator only silences the nullable warning, so a JSON null
        // still stores null in FirstName.
        properties[1] = JsonMetadataServices.CreatePropertyInfo<string?>(options, new JsonPropertyInfoValues<string?> { IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed), Converter = null, Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed)obj).FirstName, Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed)obj).FirstName = value!, IgnoreCondition = null, HasJsonInclude = false, IsExtensionData = false, NumberHandling = null, PropertyName = "FirstName", JsonPropertyName = null, AttributeProviderFactory = () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed).GetProperty("FirstName", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), Type.EmptyTypes, null), });
        properties[2] = JsonMetadataServices.CreatePropertyInfo<string?>(options, new JsonPropertyInfoValues<string?> { IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed), Converter = null, Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed)obj).LastName, Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed)obj).LastName = value!, IgnoreCondition = null, HasJsonInclude = false, IsExtensionData = false, NumberHandling = null, PropertyName = "LastName", JsonPropertyName = null, AttributeProviderFactory = () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed).GetProperty("LastName", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), Type.EmptyTypes, null), });
        properties[3] = JsonMetadataServices.CreatePropertyInfo<string?>(options, new JsonPropertyInfoValues<string?> { IsProperty = true, IsPublic = true, IsVirtual = false, DeclaringType = typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed), Converter = null, Getter = static obj => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed)obj).Id, Setter = static (obj, value) => ((global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed)obj).Id = value!, IgnoreCondition = null, HasJsonInclude = false, IsExtensionData = false, NumberHandling = null, PropertyName = "Id", JsonPropertyName = null, AttributeProviderFactory = () => typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed).GetProperty("Id", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, typeof(string), Type.EmptyTypes, null), });
        return properties;
        }

        /// <summary>
        /// Writes straight to the writer instead of walking the property descriptors. The keys come
        /// from the PropName_ fields, and the members always appear in this fixed order.
        /// </summary>
        private void StudentRenamedSerializeHandler(Utf8JsonWriter writer, global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed? value)
        {
        // A null instance becomes the JSON literal null rather than an empty object.
        if (value == null)
        {
        writer.WriteNullValue();
        return;
        }

        writer.WriteStartObject();
        // For example, StudentId 7, FirstName "Ann", LastName null and Id "s1" produce an object
        // holding 7, "Ann", null and "s1" in that order. A null string is written as JSON null.
        writer.WriteNumber(PropName_StudentId, value.StudentId);
        writer.WriteString(PropName_FirstName, value.FirstName);
        writer.WriteString(PropName_LastName, value.LastName);
        writer.WriteString(PropName_Id, value.Id);
        writer.WriteEndObject();
        }

        /// <summary>
        /// Lists the four constructor parameters by position (0 studentId, 1 firstName, 2 lastName,
        /// 3 id). Only the int parameter is marked non-nullable, and none has a default value, so
        /// incoming values are handed to the constructor in this slot order.
        /// </summary>
        private static JsonParameterInfoValues[] StudentRenamedCtorParamInit() => [new JsonParameterInfoValues{Name = "studentId",ParameterType = typeof(int),Position = 0,HasDefaultValue = false,DefaultValue = null,IsNullable = false},new JsonParameterInfoValues{Name = "firstName",ParameterType = typeof(string),Position = 1,HasDefaultValue = false,DefaultValue = null,IsNullable = true},new JsonParameterInfoValues{Name = "lastName",ParameterType = typeof(string),Position = 2,HasDefaultValue = false,DefaultValue = null,IsNullable = true},new JsonParameterInfoValues{Name = "id",ParameterType = typeof(string),Position = 3,HasDefaultValue = false,DefaultValue = null,IsNullable = true},];
        /// <summary>
        /// On first access this resolves the type info through Options and stores it in the backing
        /// field. Later reads return the stored instance without resolving it again.
        /// </summary>
        public JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsAddedToChecklist> StudentsAddedToChecklist => _StudentsAddedToChecklist ??= (JsonTypeInfo<global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsAddedToChecklist>)Options.GetTypeInfo(typeof(global::DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsAddedToChecklist));
    }
}
