/*
 * Base for student-row cells. The lazily created ClickedCommand passes its parameter to
 * ClickedCommandExecute, which subclasses override and which does nothing here.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace DrateTo.TeacherStudio.ViewModels;

public class LessonDetailStudentCellViewModel : ObservableRecipient
{
    private RelayCommand<object> _clickedCommand;
    public RelayCommand<object> ClickedCommand => _clickedCommand ?? (_clickedCommand = new RelayCommand<object>(ClickedCommandExecute));

    protected virtual void ClickedCommandExecute(object sender)
    {
    }
}
