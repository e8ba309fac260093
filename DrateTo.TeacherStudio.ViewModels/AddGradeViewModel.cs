/*
 * Backs a flyout that adds a grade beneath an existing grading category of a grading tree. Init
 * stores the tree, category and appointment and prefills the title and a weight of 1.
 * ConfirmCommand is enabled only while the title is non-empty; its handler creates the criterion
 * through the command service, wraps it in an edit view model and announces it, then asks the
 * flyout to close.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.ViewModels.Messages;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.Models.Factories;

namespace DrateTo.TeacherStudio.ViewModels;

public class AddGradeViewModel : ObservableRecipient {
	private string _title;
	private string _description;
	private int _weight;
	private readonly IDataService _dataService;
	private readonly IRequestScopeFactory _requestScopeFactory;
	private readonly IModelFactory _modelFactory;
	private readonly ICommandService _commandService;
	private GradingCategoryViewModel _gradingCategory;
	private GradingTreeViewModel _tree;
	private Appointment _appointment;

	public AddGradeViewModel(IDataService dataService,
		IRequestScopeFactory requestScopeFactory,
		IModelFactory modelFactory,
		ICommandService commandService) {
		_dataService = dataService;
		_requestScopeFactory = requestScopeFactory;
		_modelFactory = modelFactory;
		_commandService = commandService;
	}

	public void Init(GradingTreeViewModel tree, GradingCategoryViewModel gradingCategory, Appointment appointment) {
		_gradingCategory = gradingCategory;
		Weight = 1;
		_tree = tree;
		_appointment = appointment;
		Title = string.Format(Resources.NewGradeName, gradingCategory.Title);
	}

	public string Title {
		get => _title;
		set {
			SetProperty(ref _title, value);
			// Re-evaluates ConfirmCommand, whose enabled state depends only on Title.
			ConfirmCommand.NotifyCanExecuteChanged();
		}
	}

	public string Description {
		get => _description;
		set => SetProperty(ref _description, value);
	}

	public int Weight {
		get => _weight;
		// Unlike the dialog's Weight, this setter stores any value without clamping.
		set => SetProperty(ref _weight, value);
	}

	public string HeaderTitle => string.Format(Resources.CreateGrade, _gradingCategory.DisplayTitle);

	private RelayCommand _confirmCommand;

	public RelayCommand ConfirmCommand {
		get { return _confirmCommand ?? (_confirmCommand = new RelayCommand(ConfirmCommandExecute, CanConfirmCommand)); }
	}

	private bool CanConfirmCommand() {
		return !string.IsNullOrEmpty(Title);
	}

	/// <summary>
	/// Messages go out in order: the new criterion on the ChildGradingCategoryAdded channel first,
	/// then the request to close CreateGradeFlyout on the CloseFlyout channel.
	/// </summary>
	private async void ConfirmCommandExecute() {
		GradingCriteria gradingCriteria =
			await _commandService.AddGrade(_gradingCategory.GradingSystem, _gradingCategory.GradingCriteria.id,
				Title, Description, Weight);

		EditGradingCategoryViewModel gradingCategory =
			_requestScopeFactory.CreateGradingCategoryEdit(gradingCriteria, _gradingCategory.Course, _tree, _gradingCategory, _appointment, null);
		Messenger.Send(gradingCategory, "ChildGradingCategoryAdded");
		Messenger.Send(new CloseFlyoutMessage("CreateGradeFlyout"), "CloseFlyout");
	}
}
