/*
 * View model for one grading key in a list, offering edit and delete through a context menu. Init
 * must run before any property or command is read, since the key and course fields start as null!.
 * Editing shows a dialog driven by a scoped edit view model. Deleting first counts the grading
 * criterias tied to the key to word the confirmation text. After the command service deletes the
 * key, it broadcasts messages through Messenger so listeners can update their caches and grade
 * views.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public class GradingKeyViewModel : ObservableRecipient
{
	private readonly IRequestScopeFactory _requestScopeFactory;
	private readonly IContentDialogService _contentDialogService;
	private readonly IDataService _dataService;
	private readonly ICommandService _commandService;

	#region constructors

	public GradingKeyViewModel(IRequestScopeFactory requestScopeFactory, IContentDialogService contentDialogService,
	                           IDataService dataService, ICommandService commandService)
	{
		_requestScopeFactory = requestScopeFactory;
		_contentDialogService = contentDialogService;
		_dataService = dataService;
		_commandService = commandService;
	}

	/// <summary>
	/// Supplies the key and course that every property, menu item and command reads.
	/// </summary>
	public void Init(Course course, GradingKey gradingKey)
	{
		_gradingKey = gradingKey;
		_course = course;
	}

	#endregion

	#region properties

	private GradingKey _gradingKey = null!;
	private Course _course = null!;
	/// <summary>
	/// Built once on first access and then cached, so the header keeps the DisplayName it had at
	/// that moment.
	/// </summary>
	public List<MenuItemViewModel> MenuItems =>
		_menuItems ??= new List<MenuItemViewModel>
		               {
			               new MenuItemHeaderViewModel(DisplayName),
			               new MenuItemSeparatorViewModel(),
			               new(Resources.Edit, EditGradingKeyCommand),
			               new(Resources.Delete, DeleteGradingKeyCommand)
		               };

	public ResourcesInstance LocalizedResources => ResourcesInstance.Instance;
	public string DisplayName => _gradingKey.name;

	/// <summary>
	/// Example: usePercent true and maxPoints 20 give "% - 20 " plus Resources.Points; usePercent
	/// false and maxPoints null give an empty string.
	/// </summary>
	public string DisplayInfo
	{
		get
		{
			var info = string.Empty;

			if (_gradingKey.usePercent)
			{
				info += "% ";
			}

			if (_gradingKey.maxPoints is not null)
			{
				if (_gradingKey.usePercent)
				{
					info += "- ";
				}

				info += _gradingKey.maxPoints + " " + Resources.Points;
			}

			return info;
		}
	}

	#endregion

	#region commands and logic

	public RelayCommand EditGradingKeyCommand => _editGradingKeyCommand ??= new RelayCommand(EditGradingKeyCommandExecute);

	private async void EditGradingKeyCommandExecute()
	{
		// The edit view model supplies the confirm label and save command; the cancel button gets
		// no command.
		var editGradingKeyViewModel = _requestScopeFactory.CreateEditGradingKey(_course, _gradingKey);
		await _contentDialogService.ShowAsync(editGradingKeyViewModel, Resources.EditGradingKey,
		                                      "AddGradingKeyTemplate",
		                                      editGradingKeyViewModel.ConfirmDialogLabel,
		                                      editGradingKeyViewModel.SavePointsKeyCommand, Resources.Cancel, null);
	}

	public RelayCommand DeleteGradingKeyCommand => _deleteGradingKeyCommand ??= new RelayCommand(DeleteGradingKeyCommandExecute);

	private async void DeleteGradingKeyCommandExecute()
	{
		var gradingCriterias = _dataService.GetGradingCriterias(_gradingKey);
		// A null or empty list gives the plain description; otherwise the count is formatted into
		// the text.
		var description = gradingCriterias?.Count is null or 0
			                  ? Resources.DeleteGradingKeyDescription
			                  : string.Format(Resources.DeleteGradingKeyWithGradesDescription, gradingCriterias.Count);

		//prompt user
		var result =
			await _contentDialogService.ShowConfirmationDialog(Resources.DeleteGradingKey,
			                                                   description,
			                                                   Resources.Delete, Resources.Cancel);
		if (result is DialogResult.Primary)
		{
			// The messages below go out only after this awaited deletion; a null criteria list
			// makes the loop run zero times.
			await _commandService.DeleteGradingKey(_gradingKey.id);
			foreach (var gradingCriteria in gradingCriterias ?? new List<GradingCriteria>())
			{
				//Delete all affected grading categories from the local cache
				Messenger.Send(new DeleteGradingCategoryMessage(_course,
				                                                gradingCriteria));
				// Each criterion yields two messages: one typed message with course and criterion,
				// and this view model on the "DeleteGradingCategory" channel.
				Messenger.Send(this, "DeleteGradingCategory");
			}

			//Since the data service removes all grading criterias, all grades may be displayed now
			Messenger.Send(new ShowAllGradesChangedMessage(true));

			//notify all listeners
			Messenger.Send(new GradingKeysChangedMessage());
		}
	}

	/// <summary>
	/// Lazily assigned backing fields for MenuItems and both commands.
	/// </summary>
	private List<MenuItemViewModel>? _menuItems;
	private RelayCommand? _editGradingKeyCommand;
	private RelayCommand? _deleteGradingKeyCommand;

	#endregion
}
