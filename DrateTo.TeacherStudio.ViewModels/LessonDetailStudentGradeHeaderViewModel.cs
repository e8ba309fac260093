/*
 * Column header for one grading criteria in the lesson detail table. Init stores the criteria,
 * course and appointment that the title and all three commands rely on, so it must run before any
 * of them are used. GradeAll broadcasts a batch-grading request for the criteria. EditGrade opens
 * an edit dialog built by the request scope factory, then invalidates the grading data and
 * broadcasts a grade change. EditWeight only broadcasts that same change message.
 */
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

namespace DrateTo.TeacherStudio.ViewModels;

public class LessonDetailStudentGradeHeaderViewModel : LessonDetailStudentHeaderViewModel
{
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly IDataService _dataService;
    private readonly IGradingDataService _gradingDataService;
    private readonly IFlyoutService _flyoutService;

    private GradingCriteria _gradingCriteria;
    private Course _course;
    private Appointment _appointment;
    private RelayCommand _gradeAllCommand;

    public LessonDetailStudentGradeHeaderViewModel(IRequestScopeFactory requestScopeFactory, IDataService dataService, IGradingDataService gradingDataService, IFlyoutService flyoutService)
    {
        _requestScopeFactory = requestScopeFactory;
        _dataService = dataService;
        _gradingDataService = gradingDataService;
        _flyoutService = flyoutService;
    }

    public void Init(GradingCriteria gradingCriteria, Course course, Appointment appointment)
    {
        _gradingCriteria = gradingCriteria;
        _course = course;
        _appointment = appointment;
    }
    
    public ResourcesInstance Resources => LocalizedStrings.LocalizedResourcesInstance;

    /// <summary>
    /// Overrides only the getter, so a title passed to the base Init is stored but never returned.
    /// Reading this before Init fails because the criteria is still null.
    /// </summary>
    public override string Title => _gradingCriteria.title;

    public RelayCommand GradeAllCommand => _gradeAllCommand ?? (_gradeAllCommand = new RelayCommand(GradeAllCommandExecute));

    private void GradeAllCommandExecute()
    {
        // Sent on the inherited Messenger, which listeners for batch grading must be registered
        // on.
        Messenger.Send(new PerformBatchGradingMessage(_gradingCriteria));
    }
    
    private RelayCommand _editGradeCommand;
    public RelayCommand EditGradeCommand => _editGradeCommand ?? (_editGradeCommand = new RelayCommand(EditGradeCommandExecute));

    /// <summary>
    /// The grading key and parent are resolved from the data service before the dialog is built.
    /// </summary>
    private async void EditGradeCommandExecute()
    {
        var parent = _dataService.GetParent(_course, _gradingCriteria);
        var gradingKey = _dataService.GetGradingKey(_gradingCriteria);
        var gradingCriteriaEdit = _requestScopeFactory.CreateCourseAppointmentGrade(_gradingCriteria, parent, _course, _appointment, gradingKey);
        // After the dialog closes, the grading data is invalidated and the change message is sent
        // whatever the dialog's outcome. This makes listeners reload rather than keep stale
        // grades.
        await gradingCriteriaEdit.ShowEditGradingCategoryDialog();
        _gradingDataService.Invalidate();
        WeakReferenceMessenger.Default.Send( new GradeChangedMessage(_course, _gradingCriteria, _appointment, GradeChange.Changed));
    }
    
    private RelayCommand<object> _editWeightCommand;
    public RelayCommand<object> EditWeightCommand => _editWeightCommand ?? (_editWeightCommand = new RelayCommand<object>(EditWeigthCommandExecute));

    /// <summary>
    /// The element parameter is not used. The command only announces a change for this criteria and
    /// appointment.
    /// </summary>
    private void EditWeigthCommandExecute(object frameworkElement)
    {
        WeakReferenceMessenger.Default.Send(new GradeChangedMessage(_course, _gradingCriteria, _appointment, GradeChange.Changed));
    }
}
