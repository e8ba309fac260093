/*
 * Shows one course as an entry of the courses list and offers its delete action. Title, id, colour
 * and faded state are read from the stored course. UpdateUi swaps in a changed course and raises
 * change notifications for those bound values. The delete command asks for confirmation first,
 * then messages the page to reload the list.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System.Collections.ObjectModel;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// List entry for one course in the courses master-detail page.
/// </summary>
public class CourseItemViewModel : ObservableRecipient
{
    readonly IDataService _dataService;
    readonly ICommandService _commandService;
    readonly IContentDialogService _contentDialogService;

    Course _course;
    RelayCommand _deleteCourseCommand;

    public CourseItemViewModel(IDataService dataService, ICommandService commandService, IContentDialogService contentDialogService)
    {
        _dataService = dataService;
        _commandService = commandService;
        _contentDialogService = contentDialogService;
    }

    public void Init(Course course)
    {
        _course = course ?? throw new ArgumentNullException(nameof(course));
    }

    public Course Course => _course;

    /// <summary>
    /// Only the four course-derived values are notified. Info is not, because it comes from the
    /// data service rather than the course object.
    /// </summary>
    internal void UpdateUi(Course course)
    {
        _course = course;

        OnPropertyChanged(nameof(Title));
        OnPropertyChanged(nameof(Subtitle));
        OnPropertyChanged(nameof(Color));
        OnPropertyChanged(nameof(Opacity));
    }

    public string Title => _course.title;

    /// <summary>
    /// The course's own id, e.g. "10b".
    /// </summary>
    public string Subtitle => _course.courseId;

    public string Color => _course.courseColor;

    /// <summary>
    /// The number of students in the course.
    /// </summary>
    public string Info => _dataService.GetStudents(_course).Count.ToString();

    /// <summary>
    /// Archived courses are shown faded.
    /// </summary>
    public double Opacity => _course.isHidden ? 0.5 : 1.0;

    /// <summary>
    /// A new collection with a new menu item is built on every read, but each one shares the single
    /// cached delete command.
    /// </summary>
    public ObservableCollection<MenuItemViewModel> MenuItems => [new MenuItemViewModel(Resources.Delete, DeleteCourseCommand)];

    public RelayCommand DeleteCourseCommand => _deleteCourseCommand ??= new RelayCommand(DeleteCourseCommandExecute);

    private async void DeleteCourseCommandExecute()
    {
        // Nothing happens unless the dialog returns its primary result. The course's students are
        // kept, since false is passed as the delete-students flag. The reload message goes out
        // only after the delete has been awaited.
        if ((await _contentDialogService.ShowConfirmationDialog(Resources.DeleteCourseHeader, string.Format(Resources.DeleteCourseMessage, _course.title), Resources.Delete, Resources.Cancel)) == DialogResult.Primary)
        {
            await _commandService.DeleteCourse(_course.id, false);
            Messenger.Send(new ReloadCourseMasterDetailMessage());
        }
    }

    public override string ToString() => Title;
}
