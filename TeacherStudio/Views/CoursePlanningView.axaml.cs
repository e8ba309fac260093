/*
 * Loads the course's agenda appointments whenever a CourseViewModel becomes the data context, then
 * scrolls the lessons list to the appointment the view model reports as nearest. While the control
 * is loaded, schedule-update and course-appointments-changed messages reload the agenda but do not
 * scroll again.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views;

public partial class CoursePlanningView : UserControl
{
	public CoursePlanningView()
	{
		this.InitializeComponent();

		DataContextChanged += OnDataContextChanged;
	}

	private CourseViewModel? Course => DataContext as CourseViewModel;


	private async void OnDataContextChanged(object? sender, EventArgs e)
	{
		if (DataContext is CourseViewModel course)
		{
			await course.LoadAgendaAppointments();

			// Runs only after the load has finished, so the nearest appointment comes from the
			// freshly loaded agenda.
			await SelectNearestAgendaAppointment();
		}
	}

	private async Task SelectNearestAgendaAppointment()
	{
		AppointmentViewModel? nearestAngendaAppointment = Course is { } course ? await course.GetNearestAgendaAppointment() : null;

		// With no course or no nearest appointment the scroll position stays as it is; otherwise
		// the scroll is queued on the dispatcher instead of running inline.
		if (nearestAngendaAppointment != null)
			IoC.GetService<IDispatcherService>().BeginInvoke(() => { LessonsItemsControl.ScrollIntoView(nearestAngendaAppointment); });
	}

	protected override void OnLoaded(RoutedEventArgs e)
	{
		base.OnLoaded(e);

		WeakReferenceMessenger.Default.Register<UpdateScheduleMessage>(this, (r, m) => UpdateScheduleMessageReceived(m));
		WeakReferenceMessenger.Default.Register<CourseAppointmentsChangedMessage>(this, async (r, m) => await LoadAgendaAppointments());
	}

	private async void UpdateScheduleMessageReceived(UpdateScheduleMessage msg)
	{
		await LoadAgendaAppointments();
	}

	private async Task LoadAgendaAppointments()
	{
		if (DataContext is CourseViewModel course)
		{
			await course.LoadAgendaAppointments();
		}
	}

	protected override void OnUnloaded(RoutedEventArgs e)
	{
		// Removes both registrations made in OnLoaded, so the next load can register this
		// recipient again without duplicates.
		WeakReferenceMessenger.Default.UnregisterAll(this);
		base.OnUnloaded(e);
	}
}
