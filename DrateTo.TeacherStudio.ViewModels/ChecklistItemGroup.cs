using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The items of one list on the checklists page, grouped under their list.
/// </summary>
public class ChecklistItemGroup : ObservableCollection<BaseChecklistItemViewModel>
{
    public ChecklistItemGroup(IEnumerable<BaseChecklistItemViewModel> items, BaseChecklistViewModel list)
        : base(items)
    {
        List = list;
    }

    public BaseChecklistViewModel List { get; }
}
