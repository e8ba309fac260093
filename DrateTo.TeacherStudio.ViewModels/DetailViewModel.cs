using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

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

    private RelayCommand _backButton;
    private RelayCommand _nextButton;

    /// <summary>
    /// Selects the previous item of the master list.
    /// </summary>
    public RelayCommand BackButton => _backButton ??= new RelayCommand(() => _masterDetail?.SelectPreviousItem());

    /// <summary>
    /// Selects the next item of the master list.
    /// </summary>
    public RelayCommand NextButton => _nextButton ??= new RelayCommand(() => _masterDetail?.SelectNextItem());

    /// <summary>
    /// Raises a change for every property, so the pane reads its values again.
    /// </summary>
    public virtual void Update()
    {
        OnPropertyChanged(string.Empty);
    }
}
