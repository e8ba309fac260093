/*
 * Column header for a student performance table. It shows a name and icon, and for grading columns
 * it offers a context menu whose commands add a grade, change the criterion's weight, delete the
 * criterion or start grading all students. Init sets the text and type, while Course,
 * GradingCriteria and HasCategories are plain properties that must be assigned before the menu or
 * commands are used. Results leave through dialogs, the command service and messenger messages.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherApp.ViewModels;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public class StudentPerformanceHeaderViewModel : ObservableRecipient
{
    private readonly IContentDialogService _contentDialogService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly IDataService _dataService;
    private readonly IMessageBoxService _messageBoxService;
    private readonly IFlyoutService _flyoutService;
    private readonly LegacyViewModelsHelper _legacyViewModelsHelper;
    private readonly ICommandService _commandService;
    
    string _displayName;
    string _iconText;
    string _iconModifier;
    StudentPerformanceCellType _type;
    string _color;
    double _opacity;
    ObservableCollection<MenuItemViewModel> _menuItems;

    public StudentPerformanceHeaderViewModel(
        IContentDialogService contentDialogService,
        IRequestScopeFactory requestScopeFactory,
        IDataService dataService,
        IMessageBoxService messageBoxService,
        IFlyoutService flyoutService,
        LegacyViewModelsHelper legacyViewModelsHelper,
        ICommandService commandService)
    {
        _contentDialogService = contentDialogService;
        _requestScopeFactory = requestScopeFactory;
        _dataService = dataService;
        _messageBoxService = messageBoxService;
        _flyoutService = flyoutService;
        _legacyViewModelsHelper = legacyViewModelsHelper;
        _commandService = commandService;
    }

    /// <summary>
    /// Writes the fields without change notifications, so call it before the view binds.
    /// </summary>
    public void Init(StudentPerformanceCellType type, string displayName, string iconText = "", string iconModifier = "")
    {
        _displayName = displayName;
        _type = type;
        _iconText = iconText;
        _iconModifier = iconModifier;
    }

    public ObservableCollection<MenuItemViewModel> MenuItems
    {
        get
        {
            // Built once on first read and then cached; later changes to GradingCriteria or
            // HasCategories do not alter the items.
            if (_menuItems is not null)
            {
                return _menuItems;
            }

            _menuItems = new ObservableCollection<MenuItemViewModel>();

            // A category header gets Add grade and Change weight. Any other header, including one
            // without criteria, gets Change weight, Delete and Grade all students.
            if (IsCategory)
            {
                _menuItems.Add(new MenuItemViewModel(Resources.AddGrade, AddGradeCommand));
            }
            _menuItems.Add(new MenuItemViewModel(Resources.ChangeWeight, EditGradeWeightCommand));
            if (IsGrade)
            {
                _menuItems.Add(new MenuItemViewModel(Resources.Delete, DeleteGradeCommand));
                _menuItems.Add(new MenuItemViewModel(Resources.GradeAllStudents, BatchGradeStudentsCommand));
            }
                
            return _menuItems;
        }
    }

    public string Color { get => _color; set => SetProperty(ref _color, value); }

    public double Opacity { get => _opacity; set => SetProperty(ref _opacity, value); }

    public string DisplayName => _displayName;

    public string IconText => _iconText;

    public string IconModifier => _iconModifier;

    public double Width
    {
        get
        {
            // Unlike the cell width, this ignores the current page: grade columns are 60 wide and
            // all others are 50.
            switch (_type)
            {
                case StudentPerformanceCellType.Name: return 50;
                case StudentPerformanceCellType.Attendance: return 50;
                case StudentPerformanceCellType.Grade: return 60;
                case StudentPerformanceCellType.RemarkStatus: return 50;
                default: return 50;
            }
        }
    }

    public Course Course { get; set; }

    public GradingCriteria GradingCriteria { get; set; }

    public bool HasCategories { get; set; }
    
    /// <summary>
    /// A null criterion counts as not a category, so IsGrade is then true.
    /// </summary>
    public bool IsCategory => GradingCriteria is not null && GradingCriteria.isCategory;

    public bool IsGrade => !IsCategory;

    public StudentPerformanceCellType Type => _type;

    public ResourcesInstance LocalizedResources => ResourcesInstance.Instance;

    RelayCommand _deleteGradeCommand;
    /// <summary>
    /// CanExecute allows deletion only for non-category headers, which matches the menu.
    /// </summary>
    public RelayCommand DeleteGradeCommand => _deleteGradeCommand ?? (_deleteGradeCommand = new RelayCommand(DeleteGradeCommandExecute, CanDeleteGradeCommand));

    private bool CanDeleteGradeCommand()
    {
        return IsGrade;
    }

    private async void DeleteGradeCommandExecute()
    {
        // The message text formats the criterion title into the localized template.
        var dialogResult = await _contentDialogService.ShowConfirmationDialog(
            LocalizedResources.RemoveGradeHeader,
            string.Format(LocalizedResources.RemoveGradingCriteriaMessage, GradingCriteria.title),
            LocalizedResources.Delete,
            LocalizedResources.Cancel);
        // Only the primary button deletes, and the message is sent after the deletion has been
        // awaited.
        if (dialogResult == DialogResult.Primary)
        {
            await _commandService.DeleteGrading(GradingCriteria.id);
            Messenger.Send<ShowAllGradesChangedMessage>(new ShowAllGradesChangedMessage(true));
        }
    }
    
    RelayCommand _addGradeCommand;
    public RelayCommand AddGradeCommand => _addGradeCommand ?? (_addGradeCommand = new RelayCommand(AddGradeCommandExecute, CanAddGradeCommand));

    private bool CanAddGradeCommand()
    {
        // Disabled while HasCategories is true, even on category headers.
        return !HasCategories;
    }

    protected async void AddGradeCommandExecute()
    {
        await ShowAddGradeDialog();
    }

    private async Task ShowAddGradeDialog()
    {
        // The dialog's primary button runs the dialog view model's SaveNewGradeCommand; the header
        // itself stores nothing.
        var addGradeAtDateDialogViewModel = _requestScopeFactory.CreateAddGradeAtDateDialog(Course, GradingCriteria);
        await _contentDialogService.ShowAsync(
            addGradeAtDateDialogViewModel,
            Resources.GradeNow,
            "AddGradeAtDateDialogTemplate",
            Resources.GradeNow,
            addGradeAtDateDialogViewModel.SaveNewGradeCommand,
            Resources.Cancel,
            null);
    }

    RelayCommand _batchGradeStudentsCommand;
    public RelayCommand BatchGradeStudentsCommand => _batchGradeStudentsCommand ?? (_batchGradeStudentsCommand = new RelayCommand(BatchGradeStudentsCommandExecute));

    private void BatchGradeStudentsCommandExecute()
    {
        // The grading itself is started by whatever handles the message; the header only passes
        // its course and criterion.
        Messenger.Send<StartBatchGradingMessage>(new StartBatchGradingMessage(Course, GradingCriteria));
    }
    
    RelayCommand _editGradeWeightCommand;
    public RelayCommand EditGradeWeightCommand => _editGradeWeightCommand ?? (_editGradeWeightCommand = new RelayCommand(EditGradeWeightCommandExecute, CanEditGradeWeight));

    private bool CanEditGradeWeight()
    {
        // Reads GradingCriteria, so that property must be assigned before the command's state is
        // queried. Final-score criteria cannot be reweighted.
        return !GradingCriteria.IsFinalScore();
    }

    private async void EditGradeWeightCommandExecute()
    {
        // Only the third view model from the helper is used, and its ConfirmChangesCommand becomes
        // the dialog's primary action.
        var (_, _, editWeightViewModel) = _legacyViewModelsHelper.GetLegacyViewModels(Course, GradingCriteria);
        await _contentDialogService.ShowAsync(
            editWeightViewModel,
            DisplayName,
            "EditGradingCriteriaWeightTemplate",
            Resources.Change,
            editWeightViewModel.ConfirmChangesCommand,
            Resources.Cancel,
            null);
    }
}
