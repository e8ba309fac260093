/*
 * Drives the schedule and lesson-planning view models end to end in a headless Avalonia app. Each
 * test writes calendar JSON files or OneNote HTML pages into
 * StandInServerForTests.Server.DataFolder, signs in through the program's own commands and
 * dialogs, and then waits for the result to show. A random eight-character tag goes into every
 * file, id and title, so data left in the shared folder and database by other tests cannot satisfy
 * the assertions. ConnectAndChooseCalendars uses WaitForDialog and PressPrimary to walk the
 * connect dialog and then the choose-calendars dialog, which lists the files WriteCalendar
 * produced. Each calendar test ends by executing DisconnectFromCalendarCommand and waiting for
 * IsSignedIn to turn false.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Automation.Peers;
using Avalonia.Automation.Provider;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.LogicalTree;
using Avalonia.Threading;
using Avalonia.VisualTree;
using DrateTo.CrossPlatform.Services;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using TeacherStudio.Views;
using TeacherStudio.Views.Controls;
using Xunit;

namespace TeacherStudio.Tests;

/// <summary>
/// Outside calendars in the schedule and OneNote pages in a lesson, against the stand-in server
/// (StandInServerForTests) through the program's own view models and dialogs.
/// </summary>
public class CalendarTests
{
    [AvaloniaFact]
    public async Task EventsOfTwoChosenOutlookCalendarsShowInTheWeekAndGoAfterDisconnecting()
    {
        // ScheduleTests.OpenSchedule also returns the window, which this test needs to find the
        // rendered appointment boxes.
        var (window, schedule) = await ScheduleTests.OpenSchedule();
        // One midnight per shown weekday, starting at StartDate; for example, a WeekDayCount of 5
        // gives five consecutive dates, and LoadSchedule loads exactly these.
        var dates = Enumerable.Range(0, schedule.WeekDayCount).Select(i => schedule.StartDate.Date.AddDays(i)).ToList();
        await schedule.LoadSchedule(dates);
        // The tag is the first eight hex characters of a hyphen-less GUID.
        var tag = Guid.NewGuid().ToString("N")[..8];
        // Two calendars whose ids end in the tag, each with a one-hour event on the first shown
        // day, at 10:00 and at 15:00.
        WriteCalendar("microsoft", "a-" + tag, "Staff " + tag, dates[0].AddHours(10));
        WriteCalendar("microsoft", "b-" + tag, "Parents evening " + tag, dates[0].AddHours(15));

        // A count of 2 makes the helper wait for both tagged calendars and tick both of them.
        await ConnectAndChooseCalendars(schedule, CloudProvider.Microsoft, tag, 2);

        // CloudTitles only covers cloud appointments, so lessons from the local database can never
        // satisfy this wait.
        await WaitUntil(() => CloudTitles(schedule).Contains("Staff " + tag) && CloudTitles(schedule).Contains("Parents evening " + tag));
        Assert.True(schedule.IsSignedIn);

        // Reads titles from the rendered AppointmentInScheduleView controls, so the check covers
        // the view and not only the view model's list.
        string[] Shown() => window.GetVisualDescendants().OfType<AppointmentInScheduleView>().Select(box => ((AppointmentViewModel)box.DataContext!).Title).ToArray();
        await WaitUntil(() => Shown().Contains("Staff " + tag));

        // The week view lets the events go at once.
        schedule.DisconnectFromCalendarCommand.Execute(null);
        // All three conditions must hold together: signed out, no cloud appointment left in the
        // model, and the rendered box gone.
        await WaitUntil(() => !schedule.IsSignedIn && !CloudTitles(schedule).Any() && !Shown().Contains("Staff " + tag));
    }

    [AvaloniaFact]
    public async Task AGoogleAllDayEventOverTwoDaysShowsOnEachDay()
    {
        // No window lookup is needed here, because this test only inspects the view model.
        await TestApp.StartAsync();
        var schedule = IoC.GetService<ScheduleViewModel>();
        var dates = Enumerable.Range(0, schedule.WeekDayCount).Select(i => schedule.StartDate.Date.AddDays(i)).ToList();
        await schedule.LoadSchedule(dates);
        var tag = Guid.NewGuid().ToString("N")[..8];
        // The end date is exclusive, so dates[0] to dates[0]+2 covers dates[0] and dates[1], which
        // means two appointments are expected.
        WriteCalendar("google", "c-" + tag, "Project days " + tag, dates[0], dates[0].AddDays(2));

        await ConnectAndChooseCalendars(schedule, CloudProvider.Google, tag, 1);

        // Exactly two appointments with this title means one per day of the event.
        await WaitUntil(() => CloudTitles(schedule).Count(title => title == "Project days " + tag) == 2);
        var days = schedule.VisibleAppointments.Where(appointment => appointment.AppointmentRule.title == "Project days " + tag).Select(appointment => appointment.Appointment).ToList();
        Assert.All(days, day => Assert.True(day.isAllDay));
        // Sorting the firstDay values makes the comparison independent of the order of
        // VisibleAppointments.
        Assert.Equal(new[] { dates[0], dates[1] }, days.Select(day => day.firstDay).OrderBy(day => day));

        schedule.DisconnectFromCalendarCommand.Execute(null);
        await WaitUntil(() => !schedule.IsSignedIn && !CloudTitles(schedule).Any());
    }

    [AvaloniaFact]
    public async Task TheBrowserReturnLinkOfAnOutlookSignInSignsTheScheduleIn()
    {
        await TestApp.StartAsync();
        var schedule = IoC.GetService<ScheduleViewModel>();
        var settings = IoC.GetService<ITeacherStudioSettingsService>();
        // The cast to OutlookService gives access to PerformLogin and to the URIs, client id and
        // scopes it needs.
        var outlook = (OutlookService)IoC.GetService<IOutlookService>();
        schedule.SelectedProvider = outlook;

        // Only the returned state and code verifier are used; RedirectUri is passed for two of the
        // parameters.
        var (_, state, codeVerifier) = await outlook.PerformLogin(outlook.AuthorizeUri, outlook.ClientId, null, outlook.RedirectUri,
            outlook.RedirectUri, outlook.TokenUri, outlook.GetScopes(OAuthLoginCause.Schedule));
        // Stores the login's cause, state and verifier in the settings; after this the test only
        // waits, with no further step of its own.
        settings.OAuthLoginCause = (int)OAuthLoginCause.Schedule;
        settings.OAuthLoginState = state;
        settings.OAuthLoginCodeVerifier = codeVerifier;

        await WaitUntil(() => schedule.IsSignedIn);
        // A successful sign-in leaves a refresh token in the settings.
        Assert.False(string.IsNullOrEmpty(settings.CalendarRefreshToken));

        schedule.DisconnectFromCalendarCommand.Execute(null);
        await WaitUntil(() => !schedule.IsSignedIn);
    }

    [AvaloniaFact]
    public async Task AOneNotePageIsLinkedToALessonShownOnReopeningAndRemoved()
    {
        await TestApp.StartAsync();
        var tag = Guid.NewGuid().ToString("N")[..8];
        // The folder layout is onenote/<notebook>/<section>/<page>.html, and the notebook is named
        // exactly like the course created below.
        var section = Path.Combine(StandInServerForTests.Server.DataFolder, "onenote", "Biology " + tag, "Plants");
        Directory.CreateDirectory(section);
        // The tag inside the first page's HTML lets the preview check match only this test's page.
        File.WriteAllText(Path.Combine(section, "Lesson one.html"), $"<p>Photosynthesis {tag}</p>");
        File.WriteAllText(Path.Combine(section, "Lesson two.html"), "<p>Roots</p>");
        var commands = IoC.GetService<ICommandService>();
        var data = IoC.GetService<IDataService>();
        var factory = IoC.GetService<IRequestScopeFactory>();
        var course = await commands.AddCourse("Biology " + tag, "#FF2E8B57", GradingSystemEnum.Germany1To6);
        var lesson = await commands.CreateAdHocLesson(course.id, DateTime.Today, false);

        // The planning view model comes from the request-scope factory for this course and lesson.
        var planning = factory.CreateCourseAppointmentLessonPlanning(course, lesson);
        await planning.SignInOneNoteCommand.ExecuteAsync(null);
        Assert.True(planning.IsOneNoteSignedIn);
        // Not awaited: the command shows a dialog, so its task is kept and awaited only after the
        // dialog's primary button is pressed.
        var linking = planning.LinkOneNotePageCommand.ExecuteAsync(null);
        var dialog = await WaitForDialog("ChooseOneNotePageTemplate");
        var choose = (SelectOneNotePageViewModel)dialog.DataContext;
        // The wait needs both the loading flag cleared and the tagged notebook present before a
        // selection is made.
        await WaitUntil(() => !choose.IsLoadingNotebooks && choose.Notebooks.Any(notebook => notebook.DisplayName == "Biology " + tag));
        choose.SelectedNotebook = choose.Notebooks.Single(notebook => notebook.DisplayName == "Biology " + tag);
        choose.SelectedSection = Assert.Single(choose.SelectedNotebook.Sections);
        // Pages are listed by file name without ".html", here "Lesson one" and "Lesson two".
        await WaitUntil(() => choose.Pages.Count == 2);
        choose.SelectedPage = choose.Pages.Single(page => page.DisplayName == "Lesson one");
        PressPrimary(dialog);
        await TestApp.WaitFor(linking);

        // The stored link joins notebook, section and page with '~'.
        Assert.Equal($"Biology {tag}~Plants~Lesson one", data.GetAppointment(lesson.id).oneNotePage);
        // The appointment is read again from the data service, so the preview must come from the
        // stored link rather than the first view model's state.
        var reopened = factory.CreateCourseAppointmentLessonPlanning(course, data.GetAppointment(lesson.id));
        reopened.LoadTitle();
        await WaitUntil(() => reopened.PreviewHtml?.Contains("Photosynthesis " + tag) == true);

        await reopened.RemoveOneNotePageCommand.ExecuteAsync(null);
        // Removal leaves the appointment's field null or empty, and the view model reports no
        // page.
        Assert.True(string.IsNullOrEmpty(data.GetAppointment(lesson.id).oneNotePage));
        Assert.False(reopened.HasOneNotePage);
    }

    /// <summary>
    /// Connects the provider through the schedule's connect dialog and ticks the tagged calendars in
    /// the choose-calendars dialog that follows the sign-in.
    /// </summary>
    private static async Task ConnectAndChooseCalendars(ScheduleViewModel schedule, CloudProvider provider, string tag, int count)
    {
        // Execute only starts the flow; the dialog is awaited on the next line.
        schedule.ConnectToCalendarCommand.Execute(null);
        var connect = await WaitForDialog("ConnectToCalendarTemplate");
        // First throws if the provider is not offered; the choice is made while the connect dialog
        // shows.
        schedule.SelectedProvider = schedule.CloudProviders.First(cloudProvider => cloudProvider.CloudProvider == provider);
        PressPrimary(connect);

        // After sign-in the choose-calendars dialog replaces the connect dialog.
        var choose = await WaitForDialog("ChooseCalendarsTemplate");
        var calendars = (ChooseCalendarsViewModel)choose.DataContext;
        // Calendars can be null while loading, so the null-conditional keeps the comparison false
        // until then; EndsWith(tag) ignores other tests' calendars.
        await WaitUntil(() => calendars.Calendars?.Count(calendar => calendar.Id.EndsWith(tag)) == count);
        foreach (var calendar in calendars.Calendars.Where(calendar => calendar.Id.EndsWith(tag)))
            calendar.IsSelected = true;
        PressPrimary(choose);
    }

    /// <summary>
    /// A calendar file of the stand-in's data folder with one event: an hour from start, or all
    /// days from start to the (exclusive) end date.
    /// </summary>
    private static void WriteCalendar(string provider, string id, string subject, DateTime start, DateTime? endDate = null)
    {
        // The folder is calendars/<provider> under the data folder.
        var folder = Path.Combine(StandInServerForTests.Server.DataFolder, "calendars", provider);
        Directory.CreateDirectory(folder);
        // A timed event gets UTC timestamps marked Z, for example a 10:00 start with an 11:00 end;
        // an all-day event gets plain dates plus "allDay": true.
        var times = endDate == null
            ? $"\"start\": \"{start:yyyy-MM-ddTHH:mm:ss}Z\", \"end\": \"{start.AddHours(1):yyyy-MM-ddTHH:mm:ss}Z\""
            : $"\"start\": \"{start:yyyy-MM-dd}\", \"end\": \"{endDate:yyyy-MM-dd}\", \"allDay\": true";
        // In the $$ raw string, single braces are literal JSON and {{ }} interpolates; id and
        // subject are inserted as they are.
        File.WriteAllText(Path.Combine(folder, id + ".json"),
            $$"""{ "name": "{{id}}", "events": [ { "subject": "{{subject}}", {{times}} } ] }""");
    }

    /// <summary>
    /// Returns only the titles of cloud appointments among those shown now.
    /// </summary>
    private static string[] CloudTitles(ScheduleViewModel schedule) =>
        schedule.VisibleAppointments.Where(appointment => appointment.IsCloudAppointment).Select(appointment => appointment.AppointmentRule.title).ToArray();

    private static async Task<AvaloniaContentDialog> WaitForDialog(string template)
    {
        // TestApp.StartAsync provides the window that is searched.
        var window = await TestApp.StartAsync();
        // LastOrDefault picks the last dialog with this template in visual-descendant order, or
        // null if none shows.
        AvaloniaContentDialog Find() => window.GetVisualDescendants().OfType<AvaloniaContentDialog>().LastOrDefault(dialog => dialog.Template == template);
        await WaitUntil(() => Find() != null);
        // Find runs once more to return the dialog the wait has just seen.
        return Find();
    }

    /// <summary>Clicks the dialog's primary button, as the user does: its command runs, then the dialog closes.</summary>
    private static void PressPrimary(AvaloniaContentDialog dialog)
    {
        // The primary button is recognised by its "accent" class, and First throws if there is
        // none; the automation peer's Invoke goes through the button's own click handling.
        var button = dialog.GetLogicalDescendants().OfType<Button>().First(button => button.Classes.Contains("accent"));
        ((IInvokeProvider)ControlAutomationPeer.CreatePeerForElement(button)).Invoke();
    }

    /// <summary>
    /// Forwards to TestApp.WaitUntil, which every wait in this class uses.
    /// </summary>
    private static Task WaitUntil(Func<bool> condition) => TestApp.WaitUntil(condition);
}
