using CommunityToolkit.Mvvm.ComponentModel;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// One entry of a master-detail list's filter choice. A plain filter (made by CreateItemFilter)
/// is the "all" entry; subclasses such as ItemFilterCourseViewModel narrow the list.
/// </summary>
public class ItemFilterViewModel : ObservableObject
{
    private string _displayName;

    public void Init(string displayName)
    {
        DisplayName = displayName;
    }

    public string DisplayName
    {
        get => _displayName;
        protected set => SetProperty(ref _displayName, value);
    }

    public virtual bool IsAll => true;

    public override string ToString() => DisplayName;
}
