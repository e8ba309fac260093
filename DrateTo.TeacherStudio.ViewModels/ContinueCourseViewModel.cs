/*
 * Stores a course given to Init and, when ConfirmCommand runs, has the command service continue
 * that course, then broadcasts the returned term on the default weak-reference messenger. One
 * message announces the changed course and a second asks for the new term to be selected.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
	/// <summary>
	/// Confirmation for continuing a course: confirming starts the course's next term and shows it.
	/// </summary>
	public class ContinueCourseViewModel : ObservableObject
	{
		private Course _course;
		private IDataService _dataService;
		private IDispatcherService _dispatcherService;
		private ICommandService _commandService;
		private RelayCommand? _confirmCommand;

		public ContinueCourseViewModel(IDataService dataService, IDispatcherService dispatcherService, ICommandService commandService)
		{
			_dataService = dataService;
			_dispatcherService = dispatcherService;
			_commandService = commandService;
		}

		/// <summary>
		/// Must be called before ConfirmCommand executes, because the command reads the course's
		/// id.
		/// </summary>
		public void Init(Course course)
		{
			_course = course;
		}

		#region commands

		/// <summary>
		/// Created on first access and has no CanExecute condition.
		/// </summary>
		public RelayCommand ConfirmCommand => _confirmCommand ?? (_confirmCommand = new RelayCommand(ConfirmCommandExecute));

		private async void ConfirmCommandExecute()
		{
			// The awaited term returned here is the payload of both messages below.
			var newTerm = await _commandService.ContinueCourse(_course.id);
			WeakReferenceMessenger.Default.Send(new CourseChangedMessage(newTerm));
			// Sent after the change message, so receivers see the new term before being asked to
			// select it.
			WeakReferenceMessenger.Default.Send(new SelectCourseTermMessage(_course, newTerm));
		}

		#endregion

	}
}
