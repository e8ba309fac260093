using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// One to-do of a to-do list (or lesson preparations): the entry's remark is its text.
/// </summary>
public class TodoListItemViewModel : ChecklistItemViewModel
{
    public TodoListItemViewModel(ITeacherStudioSettingsService settingsService, IRequestScopeFactory requestScopeFactory,
        ICommandService commandService)
        : base(settingsService, requestScopeFactory, commandService)
    {
    }

    public void Init(BaseChecklistViewModel parentChecklist, ChecklistEntry checklistEntry)
    {
        Init(parentChecklist, checklistEntry, null);
    }

    public override string Text => ChecklistEntry.remark ?? string.Empty;

    public override string DisplayTitle => Text;

    public override string DisplaySubTitle => string.Empty;
}
