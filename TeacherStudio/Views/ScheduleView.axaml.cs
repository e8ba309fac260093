/*
 * Code-behind for the schedule page. It takes its view model from the IoC container and, while
 * loaded, listens on the weak-reference messenger for page-step, refresh and calendar-mode
 * messages. It forwards those messages to the view model or to the ScheduleWeekView hosted in
 * SchedulePage. On each size-class change it puts a ScheduleWeekView in SchedulePage if
 * TrySwitchToView says so, then brings the selected calendar mode in line with the stored setting.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using System;
using System.Linq;
using System.Threading.Tasks;
using TeacherStudio.Controls;
using CommunityToolkit.Mvvm.Messaging;
using TeacherStudio.ViewModels;
using DrateTo.TeacherStudio.ViewModels;
using DrateTo.TeacherStudio.ServiceInterfaces;
using TeacherStudio.Services;
using DrateTo.TeacherStudio;
using DrateTo.Common;
using CalendarMode = DrateTo.Common.CalendarMode;
using Avalonia.Interactivity;
using Microsoft.Maui.Devices;

namespace TeacherStudio.Views
{
    public partial class ScheduleView : ResponsiveUserControl, IPage
    {
        public ScheduleView()
        {
            InitializeComponent();
            if (!Design.IsDesignMode)
            {
                DataContext = IoC.GetService<ScheduleViewModel>();
            }
            Schedule.CheckForHolidays();
        }

        /// <summary>
        /// The DataContext cast; it is null whenever the DataContext is not a ScheduleViewModel.
        /// </summary>
        ScheduleViewModel Schedule => DataContext as ScheduleViewModel;

        protected override void OnLoaded(RoutedEventArgs e)
        {
            base.OnLoaded(e);


            // All four handlers use this view as recipient, so the single UnregisterAll(this) in
            // OnUnloaded removes them together and messages reach the view only between load and
            // unload.
            WeakReferenceMessenger.Default.Register<NextItemMessage>(this, (r, m) =>
            {
                NextItemMessageReceived(m);
            });
            WeakReferenceMessenger.Default.Register<PreviousItemMessage>(this, (r, m) =>
            {
                PreviousItemMessageReceived(m);
            });
            WeakReferenceMessenger.Default.Register<UpdateScheduleMessage>(this, (r, m) =>
            {
                UpdateScheduleMessageReceived(m);
            });
            WeakReferenceMessenger.Default.Register<ChangeCalendarModeMessage>(this, (r, m) =>
            {
                ChangeCalendarModeMessageReceived(m);
            });
        }

        void UpdateScheduleMessageReceived(UpdateScheduleMessage msg)
        {
            // The returned task is not awaited, so the refresh runs on without the handler waiting
            // for it.
            UpdateAppointments();
        }

        async Task UpdateAppointments()
        {
            // When the inner content is not a ScheduleWeekView, nothing is refreshed.
            if( SchedulePage.InnerContent is ScheduleWeekView scheduleView )
                await scheduleView.UpdateVisibleDates();
        }
        public async Task Init(object parameter)
        {
           
        }

        /// <summary>
        /// Uses the same refresh as UpdateScheduleMessage, but awaits it.
        /// </summary>
        public async Task Reinit()
        {
            await UpdateAppointments();
        }

        protected override void OnUnloaded(RoutedEventArgs e)
        {
            base.OnUnloaded(e);

            WeakReferenceMessenger.Default.UnregisterAll(this);
        }

        // Only the schedule on top steps; under a lesson, the lesson takes the step.
        bool IsCurrentPage => IoC.GetService<INavigationService>().IsCurrentPage("Views.ScheduleView");

        async void PreviousItemMessageReceived(TeacherStudio.ViewModels.PreviousItemMessage m)
        {
            // IsCurrentPage is checked when the message arrives, so a step sent while another page
            // is on top is ignored.
            if (IsCurrentPage)
                Schedule.PreviousPageCommand.Execute(null);
        }

        async void NextItemMessageReceived(NextItemMessage m)
        {
            if (IsCurrentPage)
                Schedule.NextPageCommand.Execute(null);
        }

        /// <summary>
        /// This is null when SchedulePage is null or its content is not a ScheduleWeekView.
        /// </summary>
        ScheduleWeekView ScheduleWeekView => SchedulePage?.InnerContent as ScheduleWeekView;


        async void ChangeCalendarModeMessageReceived(ChangeCalendarModeMessage m)
        {
            if( ScheduleWeekView != null )
                await ScheduleWeekView.UpdateCalendarMode(m.CalendarMode);
        }

        protected override void SizeChangedToLandscape()
        {
            object newContent;
            // The content is replaced only when TrySwitchToView returns true along with the view
            // to show.
            if (TrySwitchToView<ScheduleWeekView>(SchedulePage.InnerContent, out newContent))
            {
                SchedulePage.InnerContent = newContent;
            }
            SetCalendarModeFromSettings();
        }

        protected override void SizeChangedToWidescreen()
        {
            object newContent;
            if (TrySwitchToView<ScheduleWeekView>(SchedulePage.InnerContent, out newContent))
            {
                SchedulePage.InnerContent = newContent;
            }
            SetCalendarModeFromSettings();

        }

        protected override void SizeChangedToPortrait()
        {
            object newContent;
            if (TrySwitchToView<ScheduleWeekView>(SchedulePage.InnerContent, out newContent))
            {
                SchedulePage.InnerContent = newContent;
            }
            // don't allow day view on phone
            if (DeviceInfo.Current.Idiom == DeviceIdiom.Phone)
            {
                // The setting is written before the sync below so that the sync picks it up. For
                // example, a stored Day mode on a phone becomes Week, and SelectedCalendarMode
                // then moves to the Week entry.
                IoC.GetService<ITeacherStudioSettingsService>().CalendarMode = (int)CalendarMode.Week;
            }
            SetCalendarModeFromSettings();
        }
        void SetCalendarModeFromSettings()
        {
            var settings = IoC.GetService<ITeacherStudioSettingsService>();
            // The setting is stored as an int, so it is cast back to CalendarMode for comparison.
            var settingsCalendarMode = (CalendarMode)settings.CalendarMode;
            if (settingsCalendarMode != Schedule.SelectedCalendarMode.Mode)
            {
                // Single needs exactly one CalendarModes entry with this mode and throws if there
                // are none or several.
                Schedule.SelectedCalendarMode = Schedule.CalendarModes.Single(x => x.Mode == settingsCalendarMode);
                // ScheduleWeekView is read after the size handlers may have swapped the content,
                // and its task is not awaited.
                ScheduleWeekView.UpdateCalendarMode(settingsCalendarMode);
            }
        }
    }
}
