using Avalonia.Controls;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views;

/// <summary>
/// All students as a list beside the selected student's details.
/// </summary>
public partial class NewStudentsView : UserControl
{
    private readonly StudentsMasterDetailViewModel _viewModel;
    private readonly Task _loading;

    public NewStudentsView()
    {
        InitializeComponent();
        _viewModel = IoC.GetService<IRequestScopeFactory>().CreateStudentsMasterDetail();
        DataContext = _viewModel;
        _loading = _viewModel.LoadItems();
    }

    /// <summary>
    /// The parameter is the student id alone or "courseId___studentId"; that student is selected
    /// once the list has loaded.
    /// </summary>
    public async Task Init(string? parameter)
    {
        await _loading;
        if (string.IsNullOrEmpty(parameter))
        {
            return;
        }

        string[] parms = parameter.Split("___");
        int studentId = Convert.ToInt32(parms.Length > 1 ? parms[1] : parms[0]);
        var item = _viewModel.FilteredItems?.FirstOrDefault(i => i.Student.id == studentId);
        if (item != null)
        {
            _viewModel.SelectedItem = item;
        }
    }
}
