/*
 * Lets the user pick calendars from one cloud provider and turns those picks into a settings
 * string. Init records the provider and starts loading in the background. Loading fetches that
 * provider's calendars, sorts them by name and wraps each as a calendar view model, pre-checking
 * it when its id is among the saved ids. A failed load is swallowed and leaves Calendars unset.
 * SelectedCalendarsToSettings then returns the saved value unchanged if nothing has loaded, and
 * otherwise joins the ids of the checked calendars with a pipe.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public class ChooseCalendarsViewModel : ObservableObject
{
	private readonly IRequestScopeFactory _requestScopeFactory;
	private readonly IOutlookService _outlookService;
	private readonly IGoogleCalendarServicev2 _googleCalendarServicev2;
	private readonly ITeacherStudioSettingsService _settingsService;
	private readonly IGoogleCalendarServicev3 _googleCalendarServicev3;
	private CloudProvider _cloudProvider;
	private ObservableCollection<CalendarViewModel> _calendars;

	public ChooseCalendarsViewModel(IOutlookService outlookService,
		IGoogleCalendarServicev2 googleCalendarService,
		IGoogleCalendarServicev3 newGoogleCalendarService,
		IRequestScopeFactory requestScopeFactory,
		ITeacherStudioSettingsService settingsService)
	{
		_outlookService = outlookService;
		_googleCalendarServicev2 = googleCalendarService;
		_googleCalendarServicev3 = newGoogleCalendarService;
		_requestScopeFactory = requestScopeFactory;
		_settingsService = settingsService;
	}

	public void Init(CloudProvider cloudProvider)
	{
		_cloudProvider = cloudProvider;
		// The load is not awaited, so Init returns before it finishes; SetProperty raises the
		// change notification once Calendars is assigned.
		_ = TryLoadCalendars();
	}

	private async Task TryLoadCalendars()
	{
		try
		{
			await LoadCalendars();
		}
		catch
		{
			// Calendars stays null, so SelectedCalendarsToSettings keeps the stored choice.
		}
	}

	private async Task LoadCalendars()
	{
		// Get the saved calendarsId from settings to help match the checkbox
		var selectedCalendarIds = _settingsService.GetCalendarIds();
		// A provider value with no case here leaves Calendars null, so the saved setting is kept.
		switch (_cloudProvider)
		{
			case CloudProvider.Microsoft:
				var outlookCalendars = await _outlookService.GetCalendars();
				Calendars = new ObservableCollection<CalendarViewModel>(outlookCalendars
					.OrderBy(calendar => calendar.Name)
					.Select(calendar => _requestScopeFactory.CreateCalendar(calendar.Name, calendar.Id,
						selectedCalendarIds?.Contains(calendar.Id) == true)));
				break;
			// GoogleAlt and Google use different service versions, but both build the same view
			// models from Summary and Id.
			case CloudProvider.GoogleAlt:
				var googleCalendars = await _googleCalendarServicev2.GetCalendars();
				Calendars = new ObservableCollection<CalendarViewModel>(googleCalendars
					.OrderBy(calendar => calendar.Summary)
					.Select(calendar => _requestScopeFactory.CreateCalendar(calendar.Summary, calendar.Id,
						selectedCalendarIds?.Contains(calendar.Id) == true)));
				break;
			case CloudProvider.Google:
				var googleCalendarsv3 = await _googleCalendarServicev3.GetCalendars();
				Calendars = new ObservableCollection<CalendarViewModel>(googleCalendarsv3
					.OrderBy(calendar => calendar.Summary)
					.Select(calendar => _requestScopeFactory.CreateCalendar(calendar.Summary, calendar.Id,
						selectedCalendarIds?.Contains(calendar.Id) == true)));
				break;
		}
	}

	public ObservableCollection<CalendarViewModel> Calendars
	{
		get => _calendars;
		set => SetProperty(ref _calendars, value);
	}

	public string SelectedCalendarsToSettings()
	{
		// Before a provider's calendars have loaded, the stored choice stays as it is.
		if (_calendars == null)
		{
			return _settingsService.Calendars;
		}
		var selectedCalendars = _calendars.Where(calendar => calendar.IsSelected).Select(calendar => calendar.Id)
			.ToList();
		// Checked ids "a", "b" and "c" give "a|b|c". Clearing every checkbox stores an empty
		// string rather than the earlier saved value.
		return selectedCalendars?.Count <= 0 ? string.Empty : selectedCalendars.Aggregate((current, next) => current + "|" + next);
	}
}
