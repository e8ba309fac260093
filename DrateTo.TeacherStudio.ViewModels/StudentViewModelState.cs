/*
 * Serializable snapshot of a student: editable fields, database key, new flag, and phone and email
 * contacts held as nested contact states, all included through DataMember for data contract
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DrateTo.TeacherStudio.ViewModels;

[DataContract]
public class StudentViewModelState(
    int databaseId, bool isNew, string? firstName, string? lastName, DateTime? birthday, string? id, string? address, string? image)
{
    [DataMember]
    public string? FirstName { get; set; } = firstName;

    [DataMember]
    public string? LastName { get; set; } = lastName;

    [DataMember]
    public DateTime? Birthday { get; set; } = birthday;

    [DataMember]
    public string? Id { get; set; } = id;

    [DataMember]
    public string? Address { get; set; } = address;

    [DataMember]
    public string? Image { get; set; } = image;

    [DataMember]
    public int DatabaseId { get; set; } = databaseId;

    [DataMember]
    public bool IsNew { get; set; } = isNew;

    /// <summary>
    /// Both contact lists start empty when the state is built through its constructor, since the
    /// constructor takes no contacts.
    /// </summary>
    [DataMember]
    public List<ContactBaseViewModelState> PhoneContacts { get; set; } = [];

    [DataMember]
    public List<ContactBaseViewModelState> EmailContacts { get; set; } = [];
}
