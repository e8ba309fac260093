/*
 * Wraps one day's appointment view models in an observable collection named by that day's display
 * header, with no name when the day is null.
 */
using System.Collections.ObjectModel;

namespace DrateTo.TeacherStudio.ViewModels;

public class AppointmentsDayGroup : ObservableCollection<AppointmentViewModel>
{
	public string Name { get; private set; }

	public AppointmentsDayGroup(IEnumerable<AppointmentViewModel> appointments, DayViewModel day)
		: base(appointments)
	{
		Day = day;
		Name = Day?.DisplayDateHeader;
	}

	public DayViewModel Day
	{
		get;
		private set;
	}
}
