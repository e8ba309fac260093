namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>An item of a list that can be ticked for a bulk action.</summary>
    public interface ISelectable
    {
        bool IsSelected { get; set; }
    }
}
