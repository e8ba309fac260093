/*
 * Serializable snapshot of one contact (name, number, database key and new flag), each property
 * included in data contract serialization through its DataMember attribute.
 */
using System.Runtime.Serialization;

namespace DrateTo.TeacherStudio.ViewModels;

[DataContract]
public class ContactBaseViewModelState(string? name, string? number, int databaseId, bool isNew)
{
    [DataMember]
    public string? Name { get; set; } = name;

    [DataMember]
    public string? Number { get; set; } = number;

    [DataMember]
    public bool IsNew { get; set; } = isNew;

    [DataMember]
    public int DatabaseId { get; set; } = databaseId;
}
