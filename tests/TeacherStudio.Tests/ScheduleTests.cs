using System;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Automation.Peers;
using Avalonia.Automation.Provider;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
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
using Xunit;
using CalendarMode = DrateTo.Common.CalendarMode;

namespace TeacherStudio.Tests;

/// <summary>
/// Jobs 37-46: the schedule, lessons and appointments, driven from the program's start.
/// </summary>
public class ScheduleTests
{
    private static ICommandService Commands => IoC.GetService<ICommandService>();
    private static IDataService Data => IoC.GetService<IDataService>();

    /// <summary>A Monday far enough ahead that no other test's data lies in its weeks.</summary>
    private static DateTime FutureMonday(int weeks) => DateTime.Today.StartOfWeek(DayOfWeek.Monday).AddDays(7 * weeks);

    private static async Task<Course> NewCourse(string name) =>
        await Commands.AddCourse($"{name} {Guid.NewGuid():N}"[..20], "#FF1E90FF", GradingSystemEnum.Germany1To6);

    /// <summary>Opens the schedule from the navigation pane, as the user does, in week mode.</summary>
    private static async Task<(Window, ScheduleViewModel)> OpenSchedule()
    {
        var window = await TestApp.StartAsync();
        var main = IoC.GetService<MainViewModel>();
        main.HomeCommand.Execute(null);
        await Until(() => window.GetVisualDescendants().OfType<HomeView>().Any() &&
                          !window.GetVisualDescendants().OfType<ScheduleView>().Any());
        main.ScheduleCommand.Execute(null);
        var view = await Until(() => window.GetVisualDescendants().OfType<ScheduleView>().FirstOrDefault());
        var schedule = (ScheduleViewModel)view.DataContext!;
        schedule.SelectedCalendarMode = schedule.CalendarModes.Single(mode => mode.Mode == CalendarMode.Week);
        return (window, schedule);
    }

    /// <summary>The schedule's week page shows the week of the date; returns the boxes of the course.</summary>
    private static async Task<AppointmentInScheduleView[]> ShowWeek(Window window, ScheduleViewModel schedule, DateTime date, Course course, int expected)
    {
        schedule.CurrentDate = date;
        AppointmentInScheduleView[] boxes = [];
        await Until(() => (boxes = window.GetVisualDescendants().OfType<AppointmentInScheduleView>()
            .Where(box => box.DataContext is AppointmentViewModel appointment && appointment.Course?.id == course.id)
            .ToArray()).Length == expected ? boxes : null);
        return boxes;
    }

    private static async Task<T> Until<T>(Func<T?> get) where T : class
    {
        var timeout = DateTime.Now.AddSeconds(20);
        T? value;
        while ((value = get()) == null && DateTime.Now < timeout)
        {
            Dispatcher.UIThread.RunJobs();
            await Task.Delay(20);
        }
        return value ?? throw new TimeoutException(typeof(T).Name);
    }

    private static Task Until(Func<bool> condition) => Until(() => condition() ? string.Empty : null);

    /// <summary>The dialog on top, once it shows.</summary>
    private static Task<AvaloniaContentDialog> Dialog(Window window) =>
        Until(() => window.GetVisualDescendants().OfType<AvaloniaContentDialog>().LastOrDefault(dialog => dialog.IsEnabled));

    private static async Task<T> DialogOf<T>(Window window) where T : class =>
        (T)(await Until(() => window.GetVisualDescendants().OfType<AvaloniaContentDialog>().LastOrDefault(dialog => dialog.DataContext is T)))
            .DataContext!;

    /// <summary>Clicks the dialog's primary button and waits until the dialog has closed.</summary>
    private static async Task Confirm(Window window, AvaloniaContentDialog? dialog = null)
    {
        dialog ??= await Dialog(window);
        var buttons = ((Grid)dialog.Child!).Children.OfType<StackPanel>().Last().Children.OfType<Button>();
        ((IInvokeProvider)new ButtonAutomationPeer(buttons.First())).Invoke();
        await Until(() => !window.GetVisualDescendants().Contains(dialog));
    }

    private static async Task ConfirmDialogOf<T>(Window window) where T : class
    {
        await DialogOf<T>(window);
        await Confirm(window, window.GetVisualDescendants().OfType<AvaloniaContentDialog>().Last(dialog => dialog.DataContext is T));
    }

    private static T InDialog<T>(AvaloniaContentDialog dialog) where T : Control =>
        dialog.ContentGrid.GetVisualDescendants().OfType<T>().First();

    // Job 37: the week view shows a weekly series at its times; modes, next/previous, today, zoom,
    // the menu; the Home agenda lists today's lesson.
    [AvaloniaFact]
    public async Task ScheduleWeekViewPlacesTheLessonsByTimeAndHomeAgendaListsTodaysLesson()
    {
        var (window, schedule) = await OpenSchedule();
        var course = await NewCourse("Schedule 5a");
        var monday = FutureMonday(20);
        await Commands.AddLessons(course.id, "R1", monday.AddDays(1), monday.AddDays(15), new TimeSpan(9, 30, 0),
            new TimeSpan(10, 15, 0), AppointmentRuleRepetitionEnum.EveryWeek, false);

        var box = (await ShowWeek(window, schedule, monday, course, 1)).Single();
        Assert.Equal(9.5 * schedule.IntervalHeight, box.Margin.Top);
        Assert.Equal(0.75 * schedule.IntervalHeight, box.Height);
        Assert.Equal(monday.AddDays(1), ((AppointmentViewModel)box.DataContext!).FirstDay);

        schedule.NextPageCommand.Execute(null);
        Assert.Equal(monday.AddDays(7), schedule.StartDate);
        schedule.NextPageCommand.Execute(null);
        schedule.NextPageCommand.Execute(null);
        await ShowWeek(window, schedule, schedule.CurrentDate, course, 0);
        schedule.PreviousPageCommand.Execute(null);
        await ShowWeek(window, schedule, schedule.CurrentDate, course, 1);

        var height = schedule.IntervalHeight;
        schedule.IncreaseZoomScaleCommand.Execute(null);
        Assert.True(schedule.IntervalHeight > height);
        box = (await ShowWeek(window, schedule, schedule.CurrentDate, course, 1)).Single();
        await Until(() => Math.Abs(box.Height - 0.75 * schedule.IntervalHeight) < 0.01 ||
                          window.GetVisualDescendants().OfType<AppointmentInScheduleView>()
                              .Any(b => Math.Abs(b.Height - 0.75 * schedule.IntervalHeight) < 0.01));
        schedule.DecreaseZoomScaleCommand.Execute(null);

        schedule.SelectedCalendarMode = schedule.CalendarModes.Single(mode => mode.Mode == CalendarMode.Day);
        Assert.Equal(1, schedule.WeekDayCount);
        schedule.SelectedCalendarMode = schedule.CalendarModes.Single(mode => mode.Mode == CalendarMode.WorkWeek);
        Assert.Equal(5, schedule.WeekDayCount);
        schedule.ShowTodayCommand.Execute(null);
        Assert.Equal(DateTime.Today.StartOfWeek(DayOfWeek.Monday), schedule.StartDate);
        Assert.Contains(schedule.MenuItems, item => item.Command == schedule.CancelDaysCommand);

        await Commands.AddLessons(course.id, "R1", DateTime.Today, DateTime.Today, new TimeSpan(7, 0, 0),
            new TimeSpan(7, 45, 0), AppointmentRuleRepetitionEnum.Once, false);
        IoC.GetService<MainViewModel>().HomeCommand.Execute(null);
        var agenda = (AgendaViewModel)(await Until(() => window.GetVisualDescendants().OfType<AgendaView>().FirstOrDefault())).DataContext!;
        await agenda.LoadAgenda();
        await Until(() => agenda.Items.OfType<AgendaItemAppointmentViewModel>().Any(item => item.Appointment.Course?.id == course.id));
    }

    // Job 38: the schedule's "+" adds a weekly series of lessons to a course.
    [AvaloniaFact]
    public async Task AddLessonDialogAddsAWeeklySeriesThatTheWeekViewShows()
    {
        var (window, schedule) = await OpenSchedule();
        var course = await NewCourse("Schedule 6b");
        var monday = FutureMonday(30);

        schedule.AddLessonCommand.Execute(null);
        var addLesson = await DialogOf<AddLessonViewModel>(window);
        addLesson.SelectedCourse = addLesson.Courses.Single(item => item.Course.id == course.id);
        addLesson.EventDate = monday.AddDays(2);
        addLesson.StartsAtTime = new TimeSpan(11, 0, 0);
        addLesson.SelectedFrequency = AppointmentRuleRepetitionEnum.EveryWeek;
        addLesson.RepetitionEndDate = monday.AddDays(7 * 3 + 2);
        addLesson.Room = "B12";
        await ConfirmDialogOf<AddLessonViewModel>(window);

        await Until(() => Data.GetAppointments(course).Count == 4);
        Assert.All(Data.GetAppointments(course), lesson =>
        {
            Assert.Equal(DayOfWeek.Wednesday, lesson.firstDay.DayOfWeek);
            Assert.Equal(new TimeSpan(11, 45, 0), lesson.endTime);
            Assert.Equal("B12", lesson.room);
        });
        var box = (await ShowWeek(window, schedule, monday.AddDays(7), course, 1)).Single();
        Assert.Equal(11 * schedule.IntervalHeight, box.Margin.Top);
    }
}
