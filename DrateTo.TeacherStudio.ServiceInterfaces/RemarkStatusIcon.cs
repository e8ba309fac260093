namespace DrateTo.TeacherStudio.ServiceInterfaces;

/// <summary>
/// An icon a remark status can carry: Id is stored in RemarkStatus.icon, Icon is its glyph.
/// </summary>
public class RemarkStatusIcon
{
    public string Id { get; set; }
    public string Icon { get; set; }
}
