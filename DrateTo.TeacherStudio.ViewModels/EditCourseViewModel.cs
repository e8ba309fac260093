/*
 * Backs an edit form for one course: Init stores the course and copies its title, id and colour
 * into bindable properties, so it must run before any command. Edits raise change notifications
 * and re-evaluate the save commands, whose checks need a non-empty title or id and set HasErrors
 * as they run. Every save sends title, id and the '#'-prefixed colour string to the command
 * service and keeps the returned course. The full save then sends reset and schedule messages, the
 * title and id saves navigate back, and cancel restores the fields before navigating back.
 */
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.Models.Factories;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.ViewModels;

public class EditCourseViewModel : ObservableRecipient
{
	private Course? _course;
	private GradingSystemEnum _gradingSystem = GradingSystemEnum.Unknown;

	private readonly IDataService _dataService;
	private readonly INavigationService _navigationService;
	private readonly IMessageBoxService _messageBoxService;
	private readonly IPlatformService _platformService;
	private readonly ICommandService _commandService;

	private string _title;
	private string _id;
	private bool _hasErrors;
	private readonly ITeacherStudioSettingsService _settingsService;
	private string? _color;
	/// <summary>
	/// Static, so the list is built once and shared by every instance.
	/// </summary>
	private static List<GradingSystemEnum> _gradingSystemsCache;
	private static List<CourseColor> _colorCache;
	private CourseColor _courseColor;
	private IModelFactory _modelFactory;

	public EditCourseViewModel(
		IDataService dataService, INavigationService navigationService, IMessageBoxService messageBoxService,
		ITeacherStudioSettingsService settingsService, IPlatformService platformService, IModelFactory modelFactory,
		ICommandService commandService
	)
	{
		_dataService = dataService;
		_navigationService = navigationService;
		_messageBoxService = messageBoxService;
		_settingsService = settingsService;
		_platformService = platformService;
		_modelFactory = modelFactory;
		_commandService = commandService;
	}

	public void Init(Course course)
	{
		_course = course;
		Reset();
	}

	public Course? Course => _course;


	public List<GradingSystemEnum> GradingSystems =>
		_gradingSystemsCache ??= Common.EnumExtensions.AsList<GradingSystemEnum>()
			.Where(gradingSystem => gradingSystem != GradingSystemEnum.Unknown)
			.ToList();

	public GradingSystemEnum GradingSystem
	{
		get => _gradingSystem;
		set
		{
			_gradingSystem = value;
			OnPropertyChanged();
		}
	}

	public List<CourseColor> CourseColors => _colorCache ??=  EnumExtensions.AsList<CourseColor>();
	public List<string> CourseColorsAsString => CourseColors.Select(color => color.ColorString()).ToList();

	public CourseColor CourseColor
	{
		get => _courseColor;
		set
		{
			_courseColor = value;
			// Color is the enum member's name with '#' in front, and it is the value Save sends.
			Color = $"#{_courseColor.ToString()}";
			OnPropertyChanged();
		}
	}

	/// <summary>
	/// The position of CourseColor in CourseColors, for the colour list of the edit dialog.
	/// </summary>
	public int SelectedColorIndex
	{
		// Gives -1 if CourseColor is not in CourseColors.
		get => CourseColors.IndexOf(CourseColor);
		set
		{
			// Negative indexes such as -1 are ignored, so CourseColor keeps its value.
			if (value >= 0)
				CourseColor = CourseColors[value];
		}
	}

	/// <summary>
	/// Asks the data service again on every read.
	/// </summary>
	public bool IsImportPossible => _dataService.GetCourses(true, false).Count > 0;

	public string? Color
	{
		get => _color;
		set => SetProperty(ref _color, value);
	}

	public string? Title
	{
		get => _title;
		set
		{
			// Skipping equal values avoids repeated notifications and command re-checks.
			if (_title == value)
			{
				return;
			}
			SetProperty(ref _title, value);
			OnPropertyChanged(nameof(HasTitle));
			OnPropertyChanged(nameof(DisplayTitle));
			// Both commands depend on the title, so the form must re-query whether each can run.
			SaveTitleCommand.NotifyCanExecuteChanged();
			SaveCommand.NotifyCanExecuteChanged();
		}
	}

	public string? DisplayTitle
	{
		get
		{
			// With Title "Math" and Id "M1" the result is "Math - M1". With only Id "M1" it is " -
			// M1", and with neither it is the localized unknown name.
			if (string.IsNullOrEmpty(Title) && string.IsNullOrEmpty(Id))
			{
				return Resources.UnknownName;
			}

			if (!string.IsNullOrEmpty(Id))
			{
				return $"{Title} - {Id}";
			}

			return Title;
		}
	}

	public string? Id
	{
		get => _id;
		set
		{
			if (_id == value)
			{
				return;
			}
			SetProperty(ref _id, value);
			OnPropertyChanged(nameof(HasId));
			OnPropertyChanged(nameof(DisplayTitle));
			SaveIdCommand.NotifyCanExecuteChanged();
		}
	}

	public bool HasErrors
	{
		get => _hasErrors;
		set => SetProperty(ref _hasErrors, value);
	}

	public bool HasTitle => !string.IsNullOrEmpty(Title);
	public bool HasId => !string.IsNullOrEmpty(Id);

	private RelayCommand? _saveCommand;

	public RelayCommand SaveCommand => _saveCommand ??= new RelayCommand(SaveCommandExecute, CanSaveCommand);

	private bool CanSaveCommand()
	{
		// The check also writes HasErrors, so evaluating it updates the form's error state.
		HasErrors = string.IsNullOrEmpty(_title);

		return !HasErrors;
	}

	private async void SaveCommandExecute()
	{
		await ExecuteSaveCommand();
	}

	public async Task ExecuteSaveCommand()
	{
		// Checked again because this public method can be called without going through the
		// command.
		if (CanSaveCommand() == false) return;

		// Save replaces _course, so the reset message carries the course returned by the command
		// service.
		await Save();

		// ReSharper disable once PossibleNullReferenceException
		Messenger.Send(new ResetCourseMessage(_course));
		Messenger.Send(new UpdateScheduleMessage());
	}

	private RelayCommand? _saveTitleCommand;

	public RelayCommand? SaveTitleCommand =>
		_saveTitleCommand ??= new RelayCommand(saveTitleCommandExecute, canSaveTitleCommand);

	private bool canSaveTitleCommand()
	{
		HasErrors = string.IsNullOrEmpty(_title);

		return !HasErrors;
	}

	private async void saveTitleCommandExecute()
	{
		if (canSaveTitleCommand() == false) return;

		await Save();

		_navigationService.GoBack();
	}

	private RelayCommand? _saveIdCommand;

	public RelayCommand? SaveIdCommand => _saveIdCommand ??= new RelayCommand(saveIdCommandExecute, canSaveIdCommand);

	private bool canSaveIdCommand()
	{
		// This check sets the same HasErrors from the id, so whichever check ran last decides the
		// shown error state.
		HasErrors = string.IsNullOrEmpty(_id);

		return !HasErrors;
	}

	private async void saveIdCommandExecute()
	{
		if (canSaveIdCommand() == false) return;

		await Save();

		_navigationService.GoBack();
	}

	private RelayCommand? _cancelSaveCommand;

	public RelayCommand? CancelSaveCommand => _cancelSaveCommand ??= new RelayCommand(cancelSaveCommandExecute);

	private void cancelSaveCommandExecute()
	{
		// Copies the stored course back into the fields, which discards unsaved edits.
		Reset();
		_navigationService.GoBack();
	}

	private void Reset()
	{
		// ReSharper disable once PossibleNullReferenceException
		Title = _course.title;
		Id = _course.courseId;
		// Single throws if no colour, or more than one, has the course colour's string.
		CourseColor =
			CourseColors.Single(x => x.ColorString() == _course.courseColor.ColorString());
	}

	private async Task Save()
	{
		// Uses _course.id, so Init must have run first.
		_course = await _commandService.EditCourse(_course.id, Title, Id, Color);
	}
}
