/*
 * Header whose Title Init sets. Subclasses may override Title to compute it instead.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace DrateTo.TeacherStudio.ViewModels;

public class LessonDetailStudentHeaderViewModel : ObservableRecipient
{
    public void Init(string title)
    {
        Title = title;
    }

    public virtual string Title { get; set; }
}
