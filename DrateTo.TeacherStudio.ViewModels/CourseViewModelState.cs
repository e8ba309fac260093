/*
 * Serializable snapshot of one course (database key, new flag, title and Id), each property
 * included in data contract serialization through its DataMember attribute.
 */
using System.Runtime.Serialization;

namespace DrateTo.TeacherStudio.ViewModels;

[DataContract]
public class CourseViewModelState(int databaseId, bool isNew, string? title, string? id)
{
    [DataMember]
    public int DatabaseId { get; set; } = databaseId;

    [DataMember]
    public bool IsNew { get; set; } = isNew;

    [DataMember]
    public string? Title { get; set; } = title;

    [DataMember]
    public string? Id { get; set; } = id;
}
