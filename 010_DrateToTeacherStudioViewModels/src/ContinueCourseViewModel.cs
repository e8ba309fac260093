using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
	/// <summary>
	/// Confirmation for continuing a course; the confirm command currently has no effect.
	/// </summary>
	public class ContinueCourseViewModel : ObservableObject
	{
		private Course _course;
		private IDataService _dataService;
		private IDispatcherService _dispatcherService;
		private RelayCommand? _confirmCommand;

		public ContinueCourseViewModel(IDataService dataService, IDispatcherService dispatcherService)
		{
			_dataService = dataService;
			_dispatcherService = dispatcherService;
		}

		#region commands

		/// <summary>
		/// Created on first access, has no CanExecute condition, and its handler does nothing.
		/// </summary>
		public RelayCommand ConfirmCommand => _confirmCommand ?? (_confirmCommand = new RelayCommand(ConfirmCommandExecute));

		private void ConfirmCommandExecute()
		{
		}

		#endregion

	}
}
