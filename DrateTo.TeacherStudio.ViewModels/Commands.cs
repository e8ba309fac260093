/*
 * Static helpers that open add-appointment, add-lesson and add-student dialogs through the content
 * dialog service. GetInitialDateForDialog picks the date a dialog starts on: on the schedule page
 * it is derived from the calendar mode and the date being shown, elsewhere it is today. The
 * request scope factory builds each dialog's view model, and that view model's own command becomes
 * the dialog's primary action. Only AddAppointmentCommand reports whether the dialog closed with
 * the primary button. AddStudentCommandExecute sends a start message before its dialog and a
 * course change afterwards, both through the default weak-reference messenger.
 */
using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    public static class Commands
    {
        /// <summary>
        /// In Week mode, if today is three days after currentDate, today is returned; if today is
        /// eight days after, the Monday of currentDate's week is returned.
        /// </summary>
        public static DateTime GetInitialDateForDialog(
            INavigationService navigationService,
            CalendarMode calendarMode,
            DateTime currentDate
        )
        {
            // only on calendar should we use better default dates
            if (navigationService.IsCurrentPage("Views.ScheduleView"))
            {
                // Day view starts on the day being shown.
                if (calendarMode == CalendarMode.Day)
                {
                    return currentDate;
                }
                else if (calendarMode == CalendarMode.Month)
                {
                    // Month view gives today when the shown month is the current month; otherwise
                    // it gives the first day of today's month, not of the shown month.
                    if (
                        DateTime.Today.Year == currentDate.Year
                        && DateTime.Today.Month == currentDate.Month
                    )
                    {
                        return DateTime.Today;
                    }
                    else
                    {
                        return DateTime.Today.StartOfMonth();
                    }
                }
                else if (calendarMode == CalendarMode.BiWeek)
                {
                    // The window runs from currentDate to seven days later, both ends included;
                    // Week uses five days and FullWeek six.
                    if (currentDate <= DateTime.Today && DateTime.Today <= currentDate.AddDays(7))
                        return DateTime.Today;
                    else
                        return currentDate.StartOfWeek(DayOfWeek.Monday);
                }
                else if (calendarMode == CalendarMode.Week)
                {
                    if (currentDate <= DateTime.Today && DateTime.Today <= currentDate.AddDays(5))
                        return DateTime.Today;
                    else
                        return currentDate.StartOfWeek(DayOfWeek.Monday);
                }
                else if (calendarMode == CalendarMode.FullWeek)
                {
                    if (currentDate <= DateTime.Today && DateTime.Today <= currentDate.AddDays(6))
                        return DateTime.Today;
                    else
                        return currentDate.StartOfWeek(DayOfWeek.Monday);
                }
            }

            // Reached off the schedule page and for any calendar mode not handled above.
            return DateTime.Today;
        }

        public static async Task<bool> AddAppointmentCommand(
            INavigationService navigationService,
            IRequestScopeFactory requestScopeFactory,
            IContentDialogService contentDialogService,
            CalendarMode calendarMode,
            DateTime currentDate
        )
        {
            var initialDateForDialog = GetInitialDateForDialog(
                navigationService,
                calendarMode,
                currentDate
            );
            return await AddAppointmentCommand(
                requestScopeFactory,
                contentDialogService,
                initialDateForDialog
            );
        }

        public static async Task<bool> AddAppointmentCommand(
            IRequestScopeFactory requestScopeFactory,
            IContentDialogService contentDialogService,
            DateTime date
        )
        {
            var addAppointment = requestScopeFactory.CreateAddAppointment(date);
            var result = await contentDialogService.ShowAsync(
                addAppointment,
                Resources.AddAppointment,
                "AddAppointmentTemplate",
                Resources.Add,
                addAppointment.SaveCommand,
                Resources.Cancel,
                null
            );
            // True only when the user closed the dialog with the primary Add button.
            return result == DialogResult.Primary;
        }

        public static async Task AddLessonCommand(
            INavigationService navigationService,
            IRequestScopeFactory requestScopeFactory,
            IContentDialogService contentDialogService,
            CalendarMode calendarMode,
            DateTime currentDate,
            Course course
        )
        {
            var initialDateForDialog = GetInitialDateForDialog(
                navigationService,
                calendarMode,
                currentDate
            );
            var addLesson = requestScopeFactory.CreateAddLesson(course, initialDateForDialog);
            // The dialog result is not returned, so callers cannot tell whether a lesson was
            // added.
            await contentDialogService.ShowAsync(
                addLesson,
                Resources.AddLesson,
                "AddLessonTemplate",
                Resources.Add,
                addLesson.SaveCommand,
                Resources.Cancel,
                null
            );
        }

        public static async Task AddLessonCommand(
            IRequestScopeFactory requestScopeFactory,
            IContentDialogService contentDialogService,
            DateTime date,
            Course course
        )
        {
            var addLesson = requestScopeFactory.CreateAddLesson(course, date);
            await contentDialogService.ShowAsync(
                addLesson,
                Resources.AddLesson,
                "AddLessonTemplate",
                Resources.Add,
                addLesson.SaveCommand,
                Resources.Cancel,
                null
            );
        }

        public static async Task AddStudentCommandExecute(
            AddStudentToCourseViewModel addStudentToCourse,
            IContentDialogService contentDialogService,
            IPlatformService? platformService = default,
            IFlyoutService? flyoutService = default,
            object? frameworkElement = default
        )
        {
            // Sent before the dialog opens, so listeners react before any student is added.
            WeakReferenceMessenger.Default.Send(new AddStudentStartedMessage());

            await contentDialogService.ShowAsync(
                addStudentToCourse,
                Resources.AddStudentHeader,
                "AddStudentTemplate",
                Resources.Add,
                addStudentToCourse.AddCommand,
                Resources.Done,
                addStudentToCourse.CancelCommand,
                null,
                null,
                "",
                true
            );

            // notify app model that the course has changed
            if (addStudentToCourse.SelectedCourse != null)
            {
                // Runs after the dialog closes, and only when a course was selected in it.
                WeakReferenceMessenger.Default.Send(
                    new CourseChangedMessage(addStudentToCourse.SelectedCourse.Course)
                );
            }
        }
    }
}
