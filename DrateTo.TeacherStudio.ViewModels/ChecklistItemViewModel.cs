using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// A student's entry on a student checklist; a check is saved at once (ICommandService.CheckEntry).
/// </summary>
public class ChecklistItemViewModel : BaseChecklistItemViewModel
{
    private readonly IRequestScopeFactory _requestScopeFactory;
    private ChecklistEntry _checklistEntry = null!;
    private StudentViewModel? _student;

    public ChecklistItemViewModel(ITeacherStudioSettingsService settingsService, IRequestScopeFactory requestScopeFactory,
        ICommandService commandService)
        : base(settingsService)
    {
        _requestScopeFactory = requestScopeFactory;
        CommandService = commandService;
    }

    protected ICommandService CommandService { get; }

    public void Init(BaseChecklistViewModel parentChecklist, ChecklistEntry checklistEntry, Student? student)
    {
        base.Init(parentChecklist);

        _checklistEntry = checklistEntry;
        SetCheckedSilent(checklistEntry.completed);
        if (student != null) _student = _requestScopeFactory.CreateStudent(student);
    }

    public ChecklistEntry ChecklistEntry => _checklistEntry;

    public StudentViewModel? Student => _student;

    public virtual string Text => DisplayTitle;

    public override string DisplayTitle => _student?.DisplayName ?? string.Empty;

    public override string DisplaySubTitle => _checklistEntry.remark ?? string.Empty;

    /// <summary>
    /// The done mark: a ticked box (CheckboxComposite) or an empty one (Checkbox).
    /// </summary>
    public override string IconText => IsChecked ? "\uE73A" : "\uE739";

    /// <summary>
    /// The entry's remark; saved on set.
    /// </summary>
    public string? Remark
    {
        get => _checklistEntry.remark;
        set
        {
            if (_checklistEntry.remark == value) return;

            _checklistEntry.remark = value!;
            OnPropertyChanged();
            OnPropertyChanged(nameof(DisplaySubTitle));
            _ = CommandService.ChangeChecklistEntryRemark(_checklistEntry.id, value!);
        }
    }

    protected override void OnIsCheckedChanged()
    {
        _ = SaveChanges();
    }

    /// <summary>
    /// Saves the check when it differs from the stored entry.
    /// </summary>
    public override async Task SaveChanges()
    {
        if (_checklistEntry.completed == IsChecked) return;

        _checklistEntry.completed = IsChecked;
        await CommandService.CheckEntry(_checklistEntry.id, IsChecked);
        ParentChecklist.UpdateCompleteCount();
    }
}
