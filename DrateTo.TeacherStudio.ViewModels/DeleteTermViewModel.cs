/*
 * Supplies the title, description and button text of a confirmation dialog. When its primary
 * button is executed, it deletes the term of the course given to Init.
 */
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Confirmation dialog for deleting one term of a course ("DeleteTermTemplate"); Delete removes
/// the term set by Init.
/// </summary>
public class DeleteTermViewModel : ContentDialogViewModelBase
{
    private readonly ICommandService _commandService;
    private Course _course;

    public DeleteTermViewModel(ICommandService commandService)
    {
        _commandService = commandService;
    }

    public void Init(Course course)
    {
        // Rejects null right away, since Description and the delete both dereference the course.
        _course = course ?? throw new ArgumentNullException(nameof(course));
    }

    public Course Course => _course;

    public override string Title => Resources.DeleteTerm;

    /// <summary>
    /// Fills the course title into the localized template. Reading it before Init throws a
    /// NullReferenceException.
    /// </summary>
    public string Description => string.Format(Resources.DeleteTermDescription, _course.title);

    public override string PrimaryButtonText => Resources.Delete;

    protected override async void PrimaryButtonCommandExecute()
    {
        await _commandService.DeleteTerm(_course.id);
    }
}
