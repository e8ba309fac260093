/*
 * A list of items that share one group key. DisplayDate only works when Key holds a DateTime,
 * because it casts Key before formatting it.
 */
using DrateTo.Common;

namespace DrateTo.TeacherStudio.ViewModels;

public class LessonItemGroup : List<object>
{
    public LessonItemGroup(IEnumerable<object> items) : base(items) { }

    public object Key { get; set; }

    public string DisplayDate => ((DateTime) Key).GetDisplayDateString();
}
