/*
 * Drives the schedule end to end in the headless Avalonia app. Each test starts the app, opens the
 * schedule in week mode, creates uniquely named courses and lessons through the command service,
 * and works through the view models, appointment menus and dialogs. It then checks the stored
 * appointments in the data service and the boxes the week view draws. Navigation, dialogs and page
 * reloads finish asynchronously, so each step waits with the polling helper Until, which pumps the
 * UI dispatcher between checks. Each test uses its own course and, apart from the holiday test,
 * its own far-future weeks, so tests can share one app and one data store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Automation.Peers;
using Avalonia.Automation.Provider;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.LogicalTree;
using Avalonia.Threading;
using Avalonia.VisualTree;
using DrateTo.Common;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using TeacherStudio.Controls;
using TeacherStudio.Views;
using TeacherStudio.Views.Controls;
using System.Windows.Input;
using DrateTo.TeacherStudio.Localization;
using Xunit;
using CalendarMode = DrateTo.Common.CalendarMode;

namespace TeacherStudio.Tests;

/// <summary>
/// The schedule, lessons and appointments, driven from the program's start.
/// </summary>
public class ScheduleTests
{
    /// <summary>
    /// Both services are looked up in the container on every access rather than cached, so they
    /// must only be used after TestApp.StartAsync has run.
    /// </summary>
    private static ICommandService Commands => IoC.GetService<ICommandService>();
    private static IDataService Data => IoC.GetService<IDataService>();

    /// <summary>A Monday far enough ahead that no other test's data lies in its weeks.</summary>
    private static DateTime FutureMonday(int weeks) => DateTime.Today.StartOfWeek(DayOfWeek.Monday).AddDays(7 * weeks);

    /// <summary>
    /// Appends a GUID in "N" form (32 hex digits) and keeps the first 20 characters. For "Schedule
    /// 5a" the name plus space is 12 characters, leaving 8 GUID digits to keep the title unique
    /// across runs. Colour and grading system are fixed.
    /// </summary>
    private static async Task<Course> NewCourse(string name) =>
        await Commands.AddCourse($"{name} {Guid.NewGuid():N}"[..20], "#FF1E90FF", GradingSystemEnum.Germany1To6);

    /// <summary>Opens the schedule from the navigation pane, as the user does, in week mode.</summary>
    internal static async Task<(Window, ScheduleViewModel)> OpenSchedule()
    {
        // Must come first: the navigation frame, the services and the main view model exist only
        // once the app has started.
        await TestApp.StartAsync();
        // The window whose MainView the shell navigates in (other tests may open more windows).
        var window = await Until(() => IoC.GetService<INavigationService>().Frame is Control frame ? TopLevel.GetTopLevel(frame) as Window : null);
        // Going Home first and waiting until no ScheduleView is left means the ScheduleView found
        // below is the one this navigation creates, not one left over from an earlier test.
        var main = IoC.GetService<MainViewModel>();
        main.HomeCommand.Execute(null);
        await Until(() => window.GetVisualDescendants().OfType<HomeView>().Any() &&
                          !window.GetVisualDescendants().OfType<ScheduleView>().Any());
        main.ScheduleCommand.Execute(null);
        var view = await Until(() => window.GetVisualDescendants().OfType<ScheduleView>().FirstOrDefault());
        // The view model comes from the view's DataContext, so the test drives the same instance
        // the visible schedule is bound to.
        var schedule = (ScheduleViewModel)view.DataContext!;
        // Every test starts from week mode, whatever mode an earlier test left selected.
        schedule.SelectedCalendarMode = schedule.CalendarModes.Single(mode => mode.Mode == CalendarMode.Week);
        return (window, schedule);
    }

    /// <summary>
    /// The schedule's week page loads the week of the date anew; returns the boxes of the course.
    /// </summary>
    private static async Task<AppointmentInScheduleView[]> ShowWeek(Window window, ScheduleViewModel schedule, DateTime date, Course course, int expected)
    {
        // Re-reads the visual tree on each call, so the result always reflects the current render.
        AppointmentInScheduleView[] Boxes() => window.GetVisualDescendants().OfType<AppointmentInScheduleView>().ToArray();
        // Snapshot of the box controls before the reload, used to tell stale boxes from new ones.
        var old = Boxes();
        // Stepping through the previous day makes the second assignment a real change even when
        // CurrentDate already equals date.
        schedule.CurrentDate = date.AddDays(-1);
        schedule.CurrentDate = date;
        // Filled inside the wait condition, so the matching array can be returned without
        // searching the tree again.
        AppointmentInScheduleView[] boxes = [];
        // Waits until none of the old box controls remain and the reloaded page holds exactly
        // expected boxes of this course. An expected of 0 still yields an empty array, which is
        // non-null, so the wait ends. If there were no old boxes, the first half is true at once.
        await Until(() => !Boxes().Intersect(old).Any() && (boxes = Boxes()
            .Where(box => box.DataContext is AppointmentViewModel appointment && appointment.Course?.id == course.id)
            .ToArray()).Length == expected ? boxes : null);
        return boxes;
    }

    /// <summary>
    /// Polls get until it returns non-null or 20 seconds pass. Each round runs queued dispatcher
    /// jobs, so bindings, layout and UI-thread continuations advance headlessly, then yields for 20
    /// ms. get is checked once more after the last delay.
    /// </summary>
    private static async Task<T> Until<T>(Func<T?> get) where T : class
    {
        var timeout = DateTime.Now.AddSeconds(20);
        T? value;
        while ((value = get()) == null && DateTime.Now < timeout)
        {
            Dispatcher.UIThread.RunJobs();
            await Task.Delay(20);
        }
        // The message carries the awaited type, for example AppointmentInScheduleView[] for
        // ShowWeek, or String for the boolean overload below, to show which wait timed out.
        return value ?? throw new TimeoutException(typeof(T).Name);
    }

    /// <summary>
    /// Until needs a reference type, so true maps to a non-null string and false to null.
    /// </summary>
    private static Task Until(Func<bool> condition) => Until(() => condition() ? string.Empty : null);

    /// <summary>The dialog on top, once it shows.</summary>
    private static Task<AvaloniaContentDialog> Dialog(Window window) =>
        Until(() => window.GetVisualDescendants().OfType<AvaloniaContentDialog>().LastOrDefault(dialog => dialog.IsEnabled));

    /// <summary>
    /// Takes the last matching dialog in the visual tree, the one on top, and waits until one with
    /// a DataContext of type T appears.
    /// </summary>
    private static async Task<T> DialogOf<T>(Window window) where T : class =>
        (T)(await Until(() => window.GetVisualDescendants().OfType<AvaloniaContentDialog>().LastOrDefault(dialog => dialog.DataContext is T)))
            .DataContext!;

    /// <summary>Clicks the dialog's primary button and waits until the dialog has closed.</summary>
    private static async Task Confirm(Window window, AvaloniaContentDialog? dialog = null)
    {
        // Without an explicit dialog, the topmost enabled one is used.
        dialog ??= await Dialog(window);
        // Relies on the dialog layout: its Child is a Grid whose last StackPanel holds the
        // buttons, the first being the primary one. The automation peer invokes it as a user's
        // click would.
        var buttons = ((Grid)dialog.Child!).Children.OfType<StackPanel>().Last().Children.OfType<Button>();
        ((IInvokeProvider)new ButtonAutomationPeer(buttons.First())).Invoke();
        // Waiting until this exact instance leaves the visual tree keeps the next step from
        // finding the closing dialog again.
        await Until(() => !window.GetVisualDescendants().Contains(dialog));
    }

    /// <summary>
    /// Waits for the dialog of T, then hands that very dialog to Confirm, so the button pressed
    /// belongs to it even if another enabled dialog lies above.
    /// </summary>
    private static async Task ConfirmDialogOf<T>(Window window) where T : class
    {
        await DialogOf<T>(window);
        await Confirm(window, window.GetVisualDescendants().OfType<AvaloniaContentDialog>().Last(dialog => dialog.DataContext is T));
    }

    /// <summary>
    /// Returns the first control of type T in the dialog's content, enough for dialogs that edit a
    /// single field such as a room or a date.
    /// </summary>
    private static T InDialog<T>(AvaloniaContentDialog dialog) where T : Control =>
        dialog.ContentGrid.GetVisualDescendants().OfType<T>().First();

    /// <summary>
    /// Weekly lessons from 8:00 to 8:45 in room R1, the last on firstDay plus 7 × (weeks − 1). For
    /// example, 3 weeks from a Monday gives that Monday, +7 and +14.
    /// </summary>
    private static async Task<Course> CourseWithWeeklyLessons(string name, DateTime firstDay, int weeks)
    {
        var course = await NewCourse(name);
        await Commands.AddLessons(course.id, "R1", firstDay, firstDay.AddDays(7 * (weeks - 1)), new TimeSpan(8, 0, 0),
            new TimeSpan(8, 45, 0), AppointmentRuleRepetitionEnum.EveryWeek, false);
        return course;
    }

    /// <summary>
    /// Read fresh from the data service and sorted by date, so index i is the course's i-th lesson
    /// in time. Tests call it again after every change.
    /// </summary>
    private static Appointment[] Lessons(Course course) =>
        Data.GetAppointments(course).OrderBy(lesson => lesson.firstDay).ToArray();

    /// <summary>The lesson of the course as the week view shows it in the week of the date.</summary>
    private static async Task<AppointmentViewModel> Shown(Window window, ScheduleViewModel schedule, DateTime date, Course course)
    {
        // ShowWeek has already waited for exactly one box, so Single cannot fail here.
        return (AppointmentViewModel)(await ShowWeek(window, schedule, date, course, 1)).Single().DataContext!;
    }

    /// <summary>
    /// A command of the appointment's menu: group 0 changes this date, 1 the whole series, 2 the
    /// series from this date on.
    /// </summary>
    private static ICommand Menu(AppointmentViewModel appointment, int group, string text)
    {
        // MenuItems is flat, with header items separating the groups. current counts the headers
        // seen, starting at −1 so the first header opens group 0 and items before any header never
        // match. With header, A, header, B, item A is in group 0 and B in group 1.
        var current = -1;
        foreach (var item in appointment.MenuItems)
        {
            if (item is MenuItemHeaderViewModel)
                current++;
            else if (current == group && item.Text == text)
                return item.Command;
        }
        // No item of that group carries the text; the exception names the text searched for.
        throw new InvalidOperationException(text);
    }

    // The week view shows a weekly series at its times; modes, next/previous, today, zoom,
    // the menu; the Home agenda lists today's lesson.
    [AvaloniaFact]
    public async Task ScheduleWeekViewPlacesTheLessonsByTimeAndHomeAgendaListsTodaysLesson()
    {
        var (window, schedule) = await OpenSchedule();
        var course = await NewCourse("Schedule 5a");
        var monday = FutureMonday(20);
        // Weekly from the Tuesday (monday + 1) up to monday + 15 gives three lessons, on +1, +8
        // and +15, from 9:30 to 10:15.
        await Commands.AddLessons(course.id, "R1", monday.AddDays(1), monday.AddDays(15), new TimeSpan(9, 30, 0),
            new TimeSpan(10, 15, 0), AppointmentRuleRepetitionEnum.EveryWeek, false);

        var box = (await ShowWeek(window, schedule, monday, course, 1)).Single();
        // The top margin is the start time in hours times IntervalHeight: 9:30 gives 9.5
        // intervals, and the 45-minute length gives 0.75.
        Assert.Equal(9.5 * schedule.IntervalHeight, box.Margin.Top);
        Assert.Equal(0.75 * schedule.IntervalHeight, box.Height);
        Assert.Equal(monday.AddDays(1), ((AppointmentViewModel)box.DataContext!).FirstDay);

        // One page forward in week mode moves StartDate from monday to monday + 7.
        schedule.NextPageCommand.Execute(null);
        Assert.Equal(monday.AddDays(7), schedule.StartDate);
        schedule.NextPageCommand.Execute(null);
        // Three pages on, the page starts at monday + 21, after the last lesson on +15, so no box
        // is expected; one page back, the lesson on +15 shows again.
        schedule.NextPageCommand.Execute(null);
        await ShowWeek(window, schedule, schedule.CurrentDate, course, 0);
        schedule.PreviousPageCommand.Execute(null);
        await ShowWeek(window, schedule, schedule.CurrentDate, course, 1);

        // After zooming in, the captured box may be replaced on reload, so the wait accepts any
        // box whose height matches 0.75 of the new IntervalHeight.
        var height = schedule.IntervalHeight;
        schedule.IncreaseZoomScaleCommand.Execute(null);
        Assert.True(schedule.IntervalHeight > height);
        box = (await ShowWeek(window, schedule, schedule.CurrentDate, course, 1)).Single();
        await Until(() => Math.Abs(box.Height - 0.75 * schedule.IntervalHeight) < 0.01 ||
                          window.GetVisualDescendants().OfType<AppointmentInScheduleView>()
                              .Any(b => Math.Abs(b.Height - 0.75 * schedule.IntervalHeight) < 0.01));
        // The zoom is stepped back; the result is not checked.
        schedule.DecreaseZoomScaleCommand.Execute(null);

        schedule.SelectedCalendarMode = schedule.CalendarModes.Single(mode => mode.Mode == CalendarMode.Day);
        Assert.Equal(1, schedule.WeekDayCount);
        schedule.SelectedCalendarMode = schedule.CalendarModes.Single(mode => mode.Mode == CalendarMode.WorkWeek);
        Assert.Equal(5, schedule.WeekDayCount);
        // monday + 16 is a Wednesday; in work-week mode the page starts on the Monday of its week,
        // monday + 14.
        schedule.SelectedDate = monday.AddDays(16);
        Assert.Equal(monday.AddDays(14), schedule.StartDate);
        schedule.ShowTodayCommand.Execute(null);
        // ShowToday moves the page to the Monday of the current week.
        Assert.Equal(DateTime.Today.StartOfWeek(DayOfWeek.Monday), schedule.StartDate);
        Assert.Contains(schedule.MenuItems, item => item.Command == schedule.CancelDaysCommand);

        // A tap on a lesson opens it.
        box = (await ShowWeek(window, schedule, monday, course, 1)).Single();
        ((AppointmentViewModel)box.DataContext!).ShowAppointmentCommand.Execute(null);
        // Executing the box's ShowAppointmentCommand navigates to the lesson page.
        await Until(() => window.GetVisualDescendants().OfType<LessonView>().Any());

        // A single lesson today at 7:00 gives the Home agenda an entry of this course.
        await Commands.AddLessons(course.id, "R1", DateTime.Today, DateTime.Today, new TimeSpan(7, 0, 0),
            new TimeSpan(7, 45, 0), AppointmentRuleRepetitionEnum.Once, false);
        IoC.GetService<MainViewModel>().HomeCommand.Execute(null);
        var agenda = (AgendaViewModel)(await Until(() => window.GetVisualDescendants().OfType<AgendaView>().FirstOrDefault())).DataContext!;
        // The agenda is loaded explicitly, then the test waits for an appointment item of this
        // course.
        await agenda.LoadAgenda();
        await Until(() => agenda.Items.OfType<AgendaItemAppointmentViewModel>().Any(item => item.Appointment.Course?.id == course.id));
    }

    // The schedule's "+" adds a weekly series of lessons to a course.
    // Next in the bar on a lesson opened from the schedule steps the lesson (the bar shows it), not the week below.
    [AvaloniaFact]
    public async Task NextOnALessonOpenedFromTheScheduleLeavesTheWeekBelowAlone()
    {
        var (window, schedule) = await OpenSchedule();
        var monday = FutureMonday(24);
        // Three weekly lessons on monday, +7 and +14.
        var course = await CourseWithWeeklyLessons("Schedule 6n", monday, 3);
        (await Shown(window, schedule, monday, course)).ShowAppointmentCommand.Execute(null);
        // Waits for a LessonView that has finished loading and has a lesson selected, so
        // NextCommand has something to step from.
        var lesson = (CourseAppointmentViewModel)(await Until(() => window.GetVisualDescendants().OfType<LessonView>()
            .FirstOrDefault(view => view is { IsLoaded: true, DataContext: CourseAppointmentViewModel { SelectedItem: not null } })))!.DataContext!;
        var main = IoC.GetService<MainViewModel>();
        // The shell title shows the course of the opened lesson.
        Assert.Equal(course.title, main.Title);

        main.NextCommand.Execute(null);
        // The step is done once the selected lesson is the course's second one and the navigation
        // bar shows its subtitle.
        await Until(() => lesson.SelectedItem!.id == Lessons(course)[1].id && window.GetVisualDescendants().OfType<NavigationBar>().Single()
            .GetVisualDescendants().OfType<TextBlock>().Any(text => text.Text == lesson.Subtitle));
        // The schedule page underneath still starts on monday.
        Assert.Equal(monday, schedule.StartDate);
    }

    [AvaloniaFact]
    public async Task AddLessonDialogAddsAWeeklySeriesThatTheWeekViewShows()
    {
        var (window, schedule) = await OpenSchedule();
        var course = await NewCourse("Schedule 6b");
        var monday = FutureMonday(30);

        schedule.AddLessonCommand.Execute(null);
        var addLesson = await DialogOf<AddLessonViewModel>(window);
        // The dialog lists its own course items; the one wrapping the new course is picked by id.
        addLesson.SelectedCourse = addLesson.Courses.Single(item => item.Course.id == course.id);
        // Starts Wednesday monday + 2 and repeats weekly up to monday + 23, giving four lessons:
        // +2, +9, +16 and +23.
        addLesson.EventDate = monday.AddDays(2);
        // Only the start time is set; the end time asserted below, 11:45, comes from the dialog's
        // default duration.
        addLesson.StartsAtTime = new TimeSpan(11, 0, 0);
        addLesson.SelectedFrequency = AppointmentRuleRepetitionEnum.EveryWeek;
        addLesson.RepetitionEndDate = monday.AddDays(7 * 3 + 2);
        addLesson.Room = "B12";
        await ConfirmDialogOf<AddLessonViewModel>(window);

        // Waits for the four stored lessons before checking them.
        await Until(() => Data.GetAppointments(course).Count == 4);
        Assert.All(Data.GetAppointments(course), lesson =>
        {
            Assert.Equal(DayOfWeek.Wednesday, lesson.firstDay.DayOfWeek);
            Assert.Equal(new TimeSpan(11, 45, 0), lesson.endTime);
            Assert.Equal("B12", lesson.room);
        });
        var box = (await ShowWeek(window, schedule, monday.AddDays(7), course, 1)).Single();
        // An 11:00 start gives a top margin of 11 intervals.
        Assert.Equal(11 * schedule.IntervalHeight, box.Margin.Top);

        // Every work day steps from a Friday over the whole weekend to the Monday.
        var workDays = await NewCourse("Schedule 6w");
        // Every work day from Friday monday + 4 to Monday monday + 7 yields exactly those two
        // dates; Saturday and Sunday are skipped.
        await Commands.AddLessons(workDays.id, "R1", monday.AddDays(4), monday.AddDays(7), new TimeSpan(8, 0, 0),
            new TimeSpan(8, 45, 0), AppointmentRuleRepetitionEnum.EveryWorkDay, false);
        Assert.Equal([monday.AddDays(4), monday.AddDays(7)], Lessons(workDays).Select(lesson => lesson.firstDay.Date));
    }

    // The Duration and Repeat lists of the add dialogs name each of their items.
    [AvaloniaFact]
    public async Task TheAddDialogsNameEachDurationAndRepetition()
    {
        var (window, schedule) = await OpenSchedule();
        await NewCourse("Schedule 15k");
        // Runs the same checks on the lesson dialog and on the appointment dialog in turn.
        foreach (var add in new ICommand[] { schedule.AddLessonCommand, schedule.AddAppointmentCommand })
        {
            add.Execute(null);
            var dialog = await Dialog(window);
            // Only the lists bound to durations (TimeSpan) or repetition values are checked.
            foreach (var list in dialog.GetLogicalDescendants().OfType<ComboBox>().Where(box => box.ItemsSource is List<TimeSpan> or List<AppointmentRuleRepetitionEnum>))
            {
                // Opening the drop-down realizes the item containers; the wait makes sure every
                // index has one before any text is read.
                list.IsDropDownOpen = true;
                await Until(() => Enumerable.Range(0, list.ItemCount).All(i => list.ContainerFromIndex(i) != null));
                var texts = Enumerable.Range(0, list.ItemCount).Select(i => list.ContainerFromIndex(i)!.GetVisualDescendants().OfType<TextBlock>().Single().Text).ToList();
                // Counts distinct non-empty texts: an empty or repeated label makes the count
                // smaller than ItemCount.
                Assert.Equal(list.ItemCount, texts.Where(text => !string.IsNullOrEmpty(text)).Distinct().Count());
                list.IsDropDownOpen = false;
            }
            ((IInvokeProvider)new ButtonAutomationPeer(((Grid)dialog.Child!).Children.OfType<StackPanel>().Last().Children.OfType<Button>().ElementAt(1))).Invoke();
            // The dialog is closed with its second button, not confirmed. The wait keeps the next
            // add command from finding this dialog.
            await Until(() => !window.GetVisualDescendants().Contains(dialog));
        }
    }

    // Appointments: blocking and over two days, all-day; repeating with a time.
    [AvaloniaFact]
    public async Task AddAppointmentDialogAddsABlockingTwoDayAppointmentAndARepeatingOne()
    {
        var (window, schedule) = await OpenSchedule();
        var monday = FutureMonday(40);
        // Two weekly lessons, on Tuesdays monday + 1 and monday + 8.
        var course = await CourseWithWeeklyLessons("Schedule 7c", monday.AddDays(1), 2);
        schedule.CurrentDate = monday;
        // A GUID in the title lets this appointment be found among all stored appointments.
        var trip = $"Trip {Guid.NewGuid():N}";

        schedule.AddAppointmentCommand.Execute(null);
        var add = await DialogOf<AddAppointmentViewModel>(window);
        add.Title = trip;
        add.StartDate = monday.AddDays(1);
        // Switches the dialog to several days before the end date is set.
        add.SetHasMultipleDaysCommand.Execute(null);
        add.EndDate = monday.AddDays(2);
        add.IsBlockingLessons = true;
        await ConfirmDialogOf<AddAppointmentViewModel>(window);

        // Shown under the day names of both days; the lesson it blocks is gone from that week.
        await Until(() => window.GetVisualDescendants().OfType<AppointmentInScheduleView>()
            .Count(box => (box.DataContext as AppointmentViewModel)?.Title == trip && box.Height == 24) == 2);
        // The lesson on Tuesday monday + 1 falls inside the blocking trip, so the week shows none
        // of the course's boxes.
        await ShowWeek(window, schedule, monday, course, 0);
        // The trip's view model is kept so its menu can be used below.
        var blocking = window.GetVisualDescendants().OfType<AppointmentInScheduleView>()
            .Select(box => (AppointmentViewModel)box.DataContext!).First(appointment => appointment.Title == trip);
        // The lesson a week later, outside the trip, still shows.
        await ShowWeek(window, schedule, monday.AddDays(7), course, 1);

        // Once the trip no longer prevents lessons, the lesson is back.
        Menu(blocking, 0, Resources.IsBlockingLessons).Execute(null);
        // Re-reads the stored appointment by id until it no longer blocks lessons.
        await Until(() => !Data.IsBlockingLessons(Data.GetAppointment(blocking.Appointment.id)));
        await ShowWeek(window, schedule, monday, course, 1);

        schedule.AddAppointmentCommand.Execute(null);
        add = await DialogOf<AddAppointmentViewModel>(window);
        add.Title = trip + " meeting";
        add.StartDate = monday.AddDays(3);
        // SetTime gives the appointment start and end times; weekly up to monday + 10 gives
        // Thursdays monday + 3 and monday + 10.
        add.SetTimeCommand.Execute(null);
        add.StartsAtTime = new TimeSpan(14, 0, 0);
        add.EndsAtTime = new TimeSpan(15, 30, 0);
        add.SelectedFrequency = AppointmentRuleRepetitionEnum.EveryWeek;
        add.RepetitionEndDate = monday.AddDays(10);
        await ConfirmDialogOf<AddAppointmentViewModel>(window);

        // Stored appointments keep the title in descriptionShort, which is how the meetings are
        // found.
        var meetings = Data.GetAppointments().Where(appointment => appointment.descriptionShort == trip + " meeting").ToList();
        Assert.Equal([monday.AddDays(3), monday.AddDays(10)], meetings.Select(meeting => meeting.firstDay.Date).Order());
        Assert.All(meetings, meeting => Assert.Equal(new TimeSpan(15, 30, 0), meeting.endTime));
    }

    // Continuing a series from its menu pre-fills the add dialog with the next date, course and times.
    [AvaloniaFact]
    public async Task ExtendAppointmentRuleContinuesTheSeriesAfterItsLastLesson()
    {
        var (window, schedule) = await OpenSchedule();
        var monday = FutureMonday(50);
        // Two weekly lessons on Thursdays monday + 3 and monday + 10; the second is the last of
        // the series.
        var course = await CourseWithWeeklyLessons("Schedule 8d", monday.AddDays(3), 2);
        var last = await Shown(window, schedule, monday.AddDays(7 + 3), course);

        // Group 1 acts on the whole series.
        Menu(last, 1, Resources.ExtendAppointmentRule).Execute(null);
        var addLesson = await DialogOf<AddLessonViewModel>(window);
        Assert.Equal(course.id, addLesson.SelectedCourse!.Course.id);
        // The next date is one week after the last lesson: monday + 17. The end time is taken from
        // the series.
        Assert.Equal(monday.AddDays(14 + 3), addLesson.EventDate);
        Assert.Equal(new TimeSpan(8, 45, 0), addLesson.EndsAtTime);
        // Ending on monday + 24 adds lessons on +17 and +24, four in all.
        addLesson.RepetitionEndDate = monday.AddDays(21 + 3);
        await ConfirmDialogOf<AddLessonViewModel>(window);

        await Until(() => Lessons(course).Length == 4);
        Assert.Equal(monday.AddDays(21 + 3), Lessons(course)[3].firstDay.Date);
        Assert.All(Lessons(course), lesson => Assert.Equal(new TimeSpan(8, 0, 0), lesson.startTime));
    }

    // A change of one date, of the whole series and of the series from a date on.
    [AvaloniaFact]
    public async Task ChangesOfOneDateTheSeriesAndTheSeriesFromADateShowWhereExpected()
    {
        var (window, schedule) = await OpenSchedule();
        var monday = FutureMonday(60);
        // Four Tuesday lessons: monday + 1, +8, +15 and +22.
        var course = await CourseWithWeeklyLessons("Schedule 9e", monday.AddDays(1), 4);

        // Group 0 changes only the second lesson's room, through the dialog's single TextBox.
        Menu(await Shown(window, schedule, monday.AddDays(8), course), 0, Resources.Location).Execute(null);
        InDialog<TextBox>(await Dialog(window)).Text = "Lab";
        await Confirm(window);
        await Until(() => Lessons(course)[1].room == "Lab");
        Assert.Equal(["R1", "Lab", "R1", "R1"], Lessons(course).Select(lesson => lesson.room));

        // Group 1 from the first lesson changes the times of all four. The first TimePicker sets
        // the start, the second the end.
        Menu(await Shown(window, schedule, monday.AddDays(1), course), 1, Resources.EventHasTime).Execute(null);
        var times = (await Dialog(window)).ContentGrid.GetVisualDescendants().OfType<TimePicker>().ToArray();
        times[0].SelectedTime = new TimeSpan(10, 0, 0);
        times[1].SelectedTime = new TimeSpan(10, 45, 0);
        await Confirm(window);
        await Until(() => Lessons(course).All(lesson => lesson.startTime == new TimeSpan(10, 0, 0)));

        // Group 2 from the third lesson (monday + 15) renames it and the fourth, leaving the first
        // two unchanged.
        Menu(await Shown(window, schedule, monday.AddDays(15), course), 2, Resources.Title).Execute(null);
        (await DialogOf<EditAppointmentsTitleNotesViewModel>(window)).Title = "Optics";
        await ConfirmDialogOf<EditAppointmentsTitleNotesViewModel>(window);
        await Until(() => Lessons(course)[3].descriptionShort == "Optics");
        Assert.Equal([false, false, true, true], Lessons(course).Select(lesson => lesson.descriptionShort == "Optics"));

        // Group 0 moves only the first lesson, to Thursday monday + 3. It stays earliest, so it is
        // still index 0.
        Menu(await Shown(window, schedule, monday.AddDays(1), course), 0, Resources.EventDate).Execute(null);
        InDialog<DatePicker>(await Dialog(window)).SelectedDate = monday.AddDays(3);
        await Confirm(window);
        await Until(() => Lessons(course)[0].firstDay.Date == monday.AddDays(3));

        var shown = await Shown(window, schedule, monday.AddDays(8), course);
        // The second lesson keeps its own room and shows the series' new times.
        Assert.Equal(("Lab", "10:00 - 10:45"), (shown.Location, shown.TimeText));

        Menu(shown, 0, Resources.IsDoubleLesson).Execute(null);
        // Marking one date as a double lesson leaves the next lesson single.
        await Until(() => Data.IsDoubleLesson(Lessons(course)[1]));
        Assert.False(Data.IsDoubleLesson(Lessons(course)[2]));
    }

    // Rescheduling moves one lesson to another date, time and room.
    [AvaloniaFact]
    public async Task RescheduleMovesOneLesson()
    {
        var (window, schedule) = await OpenSchedule();
        var monday = FutureMonday(70);
        // Two weekly lessons, on Tuesdays monday + 1 and monday + 8.
        var course = await CourseWithWeeklyLessons("Schedule 10f", monday.AddDays(1), 2);

        // Moves the second lesson to Friday monday + 11, 13:00 to 13:45, in room Gym.
        Menu(await Shown(window, schedule, monday.AddDays(8), course), 0, Resources.Reschedule).Execute(null);
        var reschedule = await DialogOf<RescheduleAppointmentViewModel>(window);
        reschedule.Date = monday.AddDays(11);
        reschedule.StartTime = new TimeSpan(13, 0, 0);
        reschedule.EndTime = new TimeSpan(13, 45, 0);
        reschedule.Room = "Gym";
        await ConfirmDialogOf<RescheduleAppointmentViewModel>(window);

        // The moved lesson is still after the first, so it stays at index 1.
        await Until(() => Lessons(course)[1].firstDay.Date == monday.AddDays(11));
        var moved = Lessons(course)[1];
        Assert.Equal((new TimeSpan(13, 0, 0), "Gym"), (moved.startTime, moved.room));
        Assert.False(Data.IsDoubleLesson(moved));
        Assert.Equal(monday.AddDays(1), Lessons(course)[0].firstDay.Date);
        var shown = (await ShowWeek(window, schedule, monday.AddDays(7), course, 1)).Single();
        // In the week of monday + 7 the moved lesson sits at 13 intervals.
        Assert.Equal(13 * schedule.IntervalHeight, shown.Margin.Top);
    }

    // A canceled lesson hands its plan on, shows as canceled, and can be accepted again.
    [AvaloniaFact]
    public async Task CancelOneLessonMovesItsPlanAndAcceptUndoesIt()
    {
        var (window, schedule) = await OpenSchedule();
        var monday = FutureMonday(80);
        var course = await CourseWithWeeklyLessons("Schedule 11g", monday.AddDays(1), 3);
        // The second lesson gets the title "Plan A", which the cancel below is to hand on.
        await Commands.ChangeAppointmentTitleDescription(Lessons(course)[1].id, "Plan A", "");

        Menu(await Shown(window, schedule, monday.AddDays(8), course), 0, Resources.CancelCourseAppointment).Execute(null);
        var cancel = await DialogOf<CancelAppointmentViewModel>(window);
        cancel.CancelReason = "Trip";
        // MoveLessons asks the cancel to pass the plans on to the following lesson.
        cancel.MoveLessons = true;
        await ConfirmDialogOf<CancelAppointmentViewModel>(window);

        await Until(() => Lessons(course)[1].isCancelled);
        Assert.Equal("Trip", Lessons(course)[1].cancellation);
        // The plan title now sits on the third lesson.
        Assert.Equal("Plan A", Lessons(course)[2].descriptionShort);
        var shown = await Shown(window, schedule, monday.AddDays(8), course);
        Assert.True(shown.IsCanceled);

        // Group 0's accept entry takes back the cancel of that date.
        Menu(shown, 0, Resources.AcceptCourseAppointment).Execute(null);
        await Until(() => !Lessons(course)[1].isCancelled);
    }

    // Delete one date, the series from a date on, then the whole series.
    [AvaloniaFact]
    public async Task DeleteOneDateTheSeriesFromADateAndTheSeries()
    {
        var (window, schedule) = await OpenSchedule();
        var monday = FutureMonday(90);
        // Four Wednesday lessons: monday + 2, +9, +16 and +23.
        var course = await CourseWithWeeklyLessons("Schedule 12h", monday.AddDays(2), 4);

        // Group 0 deletes only the first date, leaving three lessons and an empty first week.
        Menu(await Shown(window, schedule, monday.AddDays(2), course), 0, Resources.DeleteLesson).Execute(null);
        await Confirm(window);
        await Until(() => Lessons(course).Length == 3);
        await ShowWeek(window, schedule, monday, course, 0);

        // Group 2 from monday + 16 deletes that lesson and the one on +23, leaving only monday +
        // 9.
        Menu(await Shown(window, schedule, monday.AddDays(16), course), 2, Resources.DeleteLessonRule).Execute(null);
        await Confirm(window);
        await Until(() => Lessons(course).Length == 1);
        Assert.Equal(monday.AddDays(9), Lessons(course)[0].firstDay.Date);

        // Group 1 deletes the rest of the series.
        Menu(await Shown(window, schedule, monday.AddDays(9), course), 1, Resources.DeleteLessonRule).Execute(null);
        await Confirm(window);
        await Until(() => Lessons(course).Length == 0);
    }

    // Whole days are canceled with a reason and accepted again; a range cannot end before
    // it starts.
    [AvaloniaFact]
    public async Task CancelDaysAndAcceptDaysFromTheScheduleMenu()
    {
        var (window, schedule) = await OpenSchedule();
        var monday = FutureMonday(100);
        var course = await CourseWithWeeklyLessons("Schedule 13i", monday.AddDays(1), 2);

        schedule.CancelDaysCommand.Execute(null);
        var days = await DialogOf<AcceptCancelDaysViewModel>(window);
        days.FirstDate = monday.AddDays(1);
        // A last date before the first one moves the first date back to it, as the assertion
        // shows.
        days.LastDate = monday;
        Assert.Equal(monday, days.FirstDate);
        // Monday to Wednesday covers the lesson on monday + 1 but not the one on monday + 8.
        days.LastDate = monday.AddDays(2);
        days.CancelReason = "Sports day";
        await ConfirmDialogOf<AcceptCancelDaysViewModel>(window);
        await Until(() => Lessons(course)[0].isCancelled);
        Assert.Equal(("Sports day", false), (Lessons(course)[0].cancellation, Lessons(course)[1].isCancelled));
        Assert.True((await Shown(window, schedule, monday.AddDays(1), course)).IsCanceled);

        schedule.AcceptDaysCommand.Execute(null);
        days = await DialogOf<AcceptCancelDaysViewModel>(window);
        days.FirstDate = monday;
        // Accepting the whole week restores the canceled lesson.
        days.LastDate = monday.AddDays(6);
        await ConfirmDialogOf<AcceptCancelDaysViewModel>(window);
        await Until(() => !Lessons(course)[0].isCancelled);
    }

    // The schedule options list the German states; choosing one (Bavaria, whose autumn break
    // 2026 is 2 to 6 November) adds its holidays, which cancel the lessons they cover; "no holidays"
    // takes them away again.
    [AvaloniaFact]
    public async Task ChoosingAHolidayRegionShowsItsHolidaysInTheSchedule()
    {
        var (window, schedule) = await OpenSchedule();
        // A fixed Monday instead of FutureMonday, because the region's holiday data must cover
        // that week. The course lessons fall on its Tuesday and the next one.
        var monday = new DateTime(2026, 11, 2);
        var course = await CourseWithWeeklyLessons("Schedule 14j", monday.AddDays(1), 2);

        schedule.ShowCalendarOptionsCommand.Execute(null);
        var dialog = await Dialog(window);
        // The options view model is taken from the ScheduleOptionsView inside the dialog's
        // content.
        var options = (OptionsSettingsViewModel)(await Until(() => dialog.ContentGrid.Children.OfType<ScheduleOptionsView>().FirstOrDefault())).DataContext!;
        // Waits for the region, since the list may fill after the dialog shows.
        var holiday = await Until(() => options.Holidays.FirstOrDefault(item => item.RegionCode == "bayern"));
        // The count includes the entry at index 0 that is selected at the end to remove all
        // holidays.
        Assert.Equal(17, options.Holidays.Count);
        options.SelectedHoliday = holiday;
        // Stored holiday appointments carry a holidayFK; the wait ends once one starts on that
        // Monday.
        await Until(() => Data.GetAppointments().Any(appointment => appointment.holidayFK != null && appointment.firstDay.Date == monday));
        // The holiday week shows none of the course's lessons, but the following week still shows
        // one.
        await ShowWeek(window, schedule, monday, course, 0);
        await ShowWeek(window, schedule, monday.AddDays(7), course, 1);

        options.SelectedHoliday = options.Holidays[0];
        // Choosing the first entry removes the holiday appointments again.
        await Until(() => !Data.GetAppointments().Any(appointment => appointment.holidayFK != null && appointment.firstDay.Date == monday));
        // The options dialog is passed explicitly, so Confirm closes it and not another dialog.
        await Confirm(window, dialog);
        await ShowWeek(window, schedule, monday, course, 1);
    }
}
