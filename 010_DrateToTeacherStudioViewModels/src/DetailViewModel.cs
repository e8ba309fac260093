using CommunityToolkit.Mvvm.ComponentModel;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Base of the detail panes of a master-detail screen (StudentDetailViewModel,
/// LessonDetailViewModel): it keeps the master list it belongs to, and the subclasses' Init calls
/// Init(masterDetail) first.
/// </summary>
public abstract class DetailViewModel : ObservableRecipient, IDetail
{
    private IMasterDetail _masterDetail;

    protected IMasterDetail MasterDetail => _masterDetail;

    /// <summary>
    /// Also turns on message receiving, which the subclasses register right after this call.
    /// </summary>
    public void Init(IMasterDetail masterDetail)
    {
        _masterDetail = masterDetail;
        IsActive = true;
    }

    /// <summary>
    /// Raises a change for every property, so the pane reads its values again.
    /// </summary>
    public virtual void Update()
    {
        OnPropertyChanged(string.Empty);
    }
}
