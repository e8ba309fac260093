using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// One entry of a checklist page list. Checking it is kept here; each kind saves it its own way
/// in SaveChanges.
/// </summary>
public abstract class BaseChecklistItemViewModel : ObservableRecipient
{
    private readonly ITeacherStudioSettingsService _settingsService;
    private bool _isChecked;
    private RelayCommand? _checkCommand;

    protected BaseChecklistItemViewModel(ITeacherStudioSettingsService settingsService)
    {
        _settingsService = settingsService;
    }

    public void Init(BaseChecklistViewModel parentChecklist)
    {
        ParentChecklist = parentChecklist;
    }

    public BaseChecklistViewModel ParentChecklist { get; private set; } = null!;

    public bool IsChecked
    {
        get => _isChecked;
        set
        {
            if (!SetProperty(ref _isChecked, value)) return;

            OnIsCheckedChanged();
            OnPropertyChanged(nameof(Visible));
            OnPropertyChanged(nameof(Image));
            OnPropertyChanged(nameof(IconText));
            OnPropertyChanged(nameof(AndroidIconText));
            OnPropertyChanged(nameof(ModifierIcon));
        }
    }

    /// <summary>
    /// Done entries are hidden when the setting says so.
    /// </summary>
    public bool Visible => !(IsChecked && _settingsService.HideDoneChecklistEntries);

    public RelayCommand CheckCommand => _checkCommand ??= new RelayCommand(() => IsChecked = !IsChecked);

    public abstract string DisplayTitle { get; }

    public virtual string DisplaySubTitle => string.Empty;

    public virtual Uri? Image => null;

    public virtual string IconText => string.Empty;

    public virtual string AndroidIconText => string.Empty;

    public virtual string? ModifierIcon => null;

    /// <summary>
    /// Sets the check without saving, e.g. from the stored entry.
    /// </summary>
    protected void SetCheckedSilent(bool isChecked)
    {
        _isChecked = isChecked;
    }

    protected virtual void OnIsCheckedChanged()
    {
    }

    public virtual Task SaveChanges() => Task.CompletedTask;
}
