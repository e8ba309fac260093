/*
 * Represents one grading criterion graded in a lesson, along with its parent, course, lesson and
 * optional grading key, and exposes its texts for display. ShowEditGradingCategoryDialog builds a
 * grading tree of the course to find the parent's category view model. It then opens the edit
 * dialog on that category and afterwards raises the text properties so the row shows any edit.
 */
namespace DrateTo.TeacherStudio.ViewModels;

using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using CommunityToolkit.Mvvm.ComponentModel;

/// <summary>
/// One criterion graded in a lesson (GradesView's grade list). ShowEditGradingCategoryDialog
/// edits its title, description and weight in the weight/edit dialog.
/// </summary>
public class CourseAppointmentGradeViewModel : ObservableRecipient
{
    readonly IContentDialogService _contentDialogService;
    readonly IRequestScopeFactory _requestScopeFactory;

    /// <summary>
    /// All of these fields are set only by Init.
    /// </summary>
    GradingCriteria _gradingCriteria;
    GradingCriteria? _parent;
    Course _course;
    Appointment _appointment;
    GradingKey? _gradingKey;

    public CourseAppointmentGradeViewModel(IContentDialogService contentDialogService, IRequestScopeFactory requestScopeFactory)
    {
        _contentDialogService = contentDialogService;
        _requestScopeFactory = requestScopeFactory;
    }

    public void Init(GradingCriteria gradingCriteria, GradingCriteria? parent, Course course, Appointment appointment, GradingKey? gradingKey)
    {
        _gradingCriteria = gradingCriteria;
        _parent = parent;
        _course = course;
        _appointment = appointment;
        _gradingKey = gradingKey;
    }

    public GradingCriteria GradingCriteria => _gradingCriteria;
    public GradingCriteria? Parent => _parent;
    public Course Course => _course;
    public Appointment Appointment => _appointment;
    public GradingKey? GradingKey => _gradingKey;

    public string Title => _gradingCriteria.title;
    public string Name => _gradingCriteria.title;
    public string Description => _gradingCriteria.description;
    /// <summary>
    /// The row takes its color from the course.
    /// </summary>
    public string Color => _course.courseColor;

    public async Task ShowEditGradingCategoryDialog()
    {
        // The tree is built in grades mode for this lesson; the parent is looked up in it, so the
        // edit works on the tree's own category view model.
        var tree = _requestScopeFactory.CreateGradingTreeEdit(_course, false, GradingMode.Grades, _appointment, null);
        GradingCategoryViewModel parent = null;
        if (_parent != null)
        {
            // Stays null when the parent is not in the tree's flat list.
            parent = tree.AllGradingCategoriesFlat.Find(category => category.GradingCriteria.id == _parent.id);
        }
        var edit = _requestScopeFactory.CreateGradingCategoryEdit(_gradingCriteria, _course, tree, parent, _appointment, null);
        // ConfirmChangesCommand is passed along with the Change button text; the dialog result is
        // not read.
        await _contentDialogService.ShowAsync(edit, _gradingCriteria.title, "EditGradingCriteriaWeightTemplate",
            Resources.Change, edit.ConfirmChangesCommand, Resources.Cancel, null);
        // Raised whatever the answer was; the values are re-read from _gradingCriteria, the same
        // object that was handed to the edit.
        OnPropertyChanged(nameof(Title));
        OnPropertyChanged(nameof(Name));
        OnPropertyChanged(nameof(Description));
    }
}
