/*
 * Drives the real main window on Avalonia's headless platform and checks the shell: page
 * navigation, the settings tabs, pane pinning, dialogs and start-up notifications. Each test gets
 * the MainView through ShellAsync and acts on view models taken from IoC. It then polls with
 * Until, which pumps the UI thread, until the visual tree or the view model shows the expected
 * result. TestApp starts the window only once, so the window, the services and the database are
 * shared by all tests. Tests that navigate away therefore return home at the end. Tests that add
 * data use their own course and student names so their checks find only their own records.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Controls.Notifications;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using Avalonia.Platform;
using Avalonia.Threading;
using Avalonia.VisualTree;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using Markdown.Avalonia;
using TeacherStudio.Controls;
using TeacherStudio.Services;
using TeacherStudio.Views;
using Xunit;

namespace TeacherStudio.Tests;

public class ShellTests
{
    /// <summary>The main view the splash view swaps in once the database is open.</summary>
    private static async Task<MainView> ShellAsync()
    {
        var window = await TestApp.StartAsync();
        // The splash view's Content becomes MainView only after the database opens, so the cast on
        // the next line depends on this wait.
        await Until(() => (window.Content as SplashView)?.Content is MainView);
        return (MainView)((SplashView)window.Content).Content;
    }

    /// <summary>
    /// TestApp.WaitUntil fails the test with "timed out waiting" if the condition still does not
    /// hold after 20 seconds.
    /// </summary>
    private static Task Until(Func<bool> condition) => TestApp.WaitUntil(condition);

    /// <summary>
    /// The tests read NavigationHost as the page stack. Children[0] is home, the last child is the
    /// page on top, and a count of 1 means the shell is back at home.
    /// </summary>
    private static Panel Pages(MainView shell) => shell.FindControl<Panel>("NavigationHost");

    /// <summary>The last opened dialog that shows a control of type T (the start may have opened one before).</summary>
    private static Control Dialog<T>(MainView shell, Control openedBefore = null) => shell.FindControl<Grid>("DialogHost").Children
        .LastOrDefault(dialog => dialog != openedBefore && dialog.GetVisualDescendants().OfType<T>().Any());

    /// <summary>Clicks the dialog's primary (accent) button, as a user closes it.</summary>
    private static void ClickPrimary(Control dialog) => dialog.GetVisualDescendants().OfType<Button>()
        .First(button => button.IsVisible && button.Classes.Contains("accent")).RaiseEvent(new RoutedEventArgs(Button.ClickEvent));

    [AvaloniaFact]
    public async Task StartShowsHomeWithTheAgendaAndTheIconFont()
    {
        var shell = await ShellAsync();

        Assert.IsType<MainViewModel>(shell.DataContext);
        // Home and its agenda appear after the shell does, so both are polled rather than asserted
        // at once.
        await Until(() => Pages(shell).Children.FirstOrDefault() is HomeView);
        await Until(() => Pages(shell).Children[0].GetVisualDescendants().OfType<AgendaView>().Any());
        // The icon font must be reachable as an avares asset of the FluentIcons resources assembly
        // for the pane's glyphs to draw.
        Assert.True(AssetLoader.Exists(new Uri("avares://FluentIcons.Resources.Avalonia/Assets/SeagullFluentIcons.otf")));
    }

    [AvaloniaFact]
    public async Task EachPaneButtonAndTheAgendaHintOpenTheirPageAndBackReturnsHome()
    {
        var shell = await ShellAsync();
        var main = IoC.GetService<MainViewModel>();
        // Going home first makes every pair below start from a stack holding only HomeView.
        main.HomeCommand.Execute(null);
        await Until(() => Pages(shell).Children.Count == 1 && Pages(shell).Children[0] is HomeView);

        // Each pair is a command and the page type it should push. Both preferences and
        // buy-unlimited-courses lead to SettingsView, and the agenda's add command leads to the
        // schedule.
        foreach (var (command, page) in new (System.Windows.Input.ICommand, Type)[]
                 {
                     (main.ScheduleCommand, typeof(ScheduleView)), (main.ChecklistsCommand, typeof(ChecklistsView)),
                     (main.CoursesCommand, typeof(NewCoursesPage)), (main.StudentsCommand, typeof(NewStudentsPage)),
                     (main.PreferencesCommand, typeof(SettingsView)), (main.BuyUnlimitedCoursesCommand, typeof(SettingsView)),
                     (IoC.GetService<AgendaViewModel>().AddCommand, typeof(ScheduleView)),
                 })
        {
            command.Execute(null);
            // The new page must end up on top, and CanGoBack must then be true. GoBack has to pop
            // it so that only home is left for the next pair.
            await Until(() => Pages(shell).Children.Last().GetType() == page);
            Assert.True(main.CanGoBack);

            main.GoBackCommand.Execute(null);
            await Until(() => Pages(shell).Children.Count == 1 && Pages(shell).Children[0] is HomeView);
        }
    }

    [AvaloniaFact]
    public async Task BuyUnlimitedCoursesOpensTheLicenceTabOfTheSettings()
    {
        var shell = await ShellAsync();
        var main = IoC.GetService<MainViewModel>();

        main.BuyUnlimitedCoursesCommand.Execute(null);
        await Until(() => Pages(shell).Children.Last() is SettingsView);
        var settings = Pages(shell).Children.Last();

        // The TabControl exists only once the settings view has built its visual tree, so the test
        // waits before reading SelectedItem.
        await Until(() => settings.GetVisualDescendants().OfType<TabControl>().Any());
        var tabs = settings.GetVisualDescendants().OfType<TabControl>().First();
        // Opening the settings from the buy command is expected to preselect the tab whose content
        // is LicensingView.
        Assert.IsType<LicensingView>(((TabItem)tabs.SelectedItem).Content);
        // Goes back home so the shared shell holds a single page for later tests.
        main.HomeCommand.Execute(null);
        await Until(() => Pages(shell).Children.Count == 1);
    }

    [AvaloniaFact]
    public async Task NextInTheBarMovesTheScheduleOnAWeek()
    {
        var shell = await ShellAsync();
        var main = IoC.GetService<MainViewModel>();
        main.ScheduleCommand.Execute(null);
        // Waits for the schedule view to load before its DataContext is read as the
        // ScheduleViewModel.
        await Until(() => Pages(shell).Children.Last() is ScheduleView { IsLoaded: true });
        var schedule = (ScheduleViewModel)Pages(shell).Children.Last().DataContext;
        var before = schedule.CurrentDate;

        // The bar's previous/next buttons are expected to be visible while the schedule is on top.
        Assert.True(main.IsPreviousNextVisible);
        // Next must move CurrentDate later, and Previous must bring it back to exactly the saved
        // value.
        main.NextCommand.Execute(null);
        await Until(() => schedule.CurrentDate > before);
        main.PreviousCommand.Execute(null);
        await Until(() => schedule.CurrentDate == before);

        main.HomeCommand.Execute(null);
        await Until(() => Pages(shell).Children.Count == 1);
    }

    [AvaloniaFact]
    public async Task TheSyncMenuOfThePaneOpensTheSyncSettings()
    {
        var shell = await ShellAsync();
        var main = IoC.GetService<MainViewModel>();
        // Single asserts that exactly one IconTextButton in the shell carries menu items. That
        // button is taken as the sync button.
        var syncButton = shell.GetVisualDescendants().OfType<IconTextButton>().Single(button => button.MenuItems != null);
        // Same requires the button to show the view model's own collection, not an equal copy.
        Assert.Same(main.Sync.MenuItems, syncButton.MenuItems);

        // The last entry of the sync menu is expected to open the settings on the SyncView tab.
        syncButton.MenuItems.Last().Command.Execute(null);
        await Until(() => Pages(shell).Children.Last() is SettingsView);
        await Until(() => Pages(shell).Children.Last().GetVisualDescendants().OfType<TabControl>().Any());
        var tabs = Pages(shell).Children.Last().GetVisualDescendants().OfType<TabControl>().First();
        Assert.IsType<SyncView>(((TabItem)tabs.SelectedItem).Content);

        main.HomeCommand.Execute(null);
        await Until(() => Pages(shell).Children.Count == 1);
    }

    [AvaloniaFact]
    public async Task WithoutLicencesThePlusPagesAreHiddenAndBuyFollowsTheStoreCheck()
    {
        await ShellAsync();
        var main = IoC.GetService<MainViewModel>();
        // Both course and student pages start hidden, since the fresh test folder holds no
        // licence.
        Assert.False(main.IsCoursesVisible);
        Assert.False(main.IsStudentsVisible);

        // The message goes through the default WeakReferenceMessenger as a store check's result
        // would. True must hide the buy button, and false must show it again.
        WeakReferenceMessenger.Default.Send(new DrateTo.TeacherStudio.ViewModels.Messages.LicenseCheckMessage(true));
        await Until(() => !main.IsBuyUnlimitedCoursesVisible);
        WeakReferenceMessenger.Default.Send(new DrateTo.TeacherStudio.ViewModels.Messages.LicenseCheckMessage(false));
        await Until(() => main.IsBuyUnlimitedCoursesVisible);
    }

    [AvaloniaFact]
    public async Task PinningPutsThePaneBesideThePageAndIsStored()
    {
        var shell = await ShellAsync();
        var main = IoC.GetService<MainViewModel>();
        var navigation = shell.FindControl<Grid>("NavigationGrid");

        // Pinning is expected to move NavigationGrid from column 0 to column 1, keep the pane open
        // and store the flag in the settings service.
        main.IsNavigationPanePinned = true;
        await Until(() => Grid.GetColumn(navigation) == 1);
        Assert.True(main.IsPaneOpen);
        Assert.True(IoC.GetService<ITeacherStudioSettingsService>().IsNavigationPanePinned);

        // Unpinning moves the grid back to column 0 and closes the pane.
        main.IsNavigationPanePinned = false;
        await Until(() => Grid.GetColumn(navigation) == 0);
        Assert.False(main.IsPaneOpen);
    }

    [AvaloniaFact]
    public async Task UpdateHistoryShowsTheTextOfThePlatformFileAndCloses()
    {
        var shell = await ShellAsync();
        // The expected text comes from the assets service, using the file whose name ends in the
        // current two-letter language code.
        var expected = await IoC.GetService<IAssetsService>().ReadTextFromFileAsync("Data/UpdateHistory/update_win_"
            + IoC.GetService<ICultureService>().TwoLetterISOLanguageName() + ".md");
        // Guards against the later comparison passing with an empty text on both sides.
        Assert.False(string.IsNullOrWhiteSpace(expected));

        // A history dialog left from the start is remembered so Dialog skips it. The command's
        // task is kept to learn when the dialog has closed.
        var atStart = Dialog<UpdateHistoryDialogControl>(shell);
        var shown = IoC.GetService<MainViewModel>().UpdateHistoryCommand.ExecuteAsync(null);
        await Until(() => Dialog<UpdateHistoryDialogControl>(shell, atStart) != null);
        var dialog = Dialog<UpdateHistoryDialogControl>(shell, atStart);
        // The dialog's content is laid out after the dialog is attached.
        await Until(() => dialog.GetVisualDescendants().OfType<MarkdownScrollViewer>().SingleOrDefault()?.Markdown == expected);

        // The accent button must complete the command's task and remove this dialog from
        // DialogHost.
        ClickPrimary(dialog);
        await Until(() => shown.IsCompleted);
        Assert.DoesNotContain(dialog, shell.FindControl<Grid>("DialogHost").Children);
    }

    [AvaloniaFact]
    public async Task FeedbackOpensItsDialogControlAndItsButtonClosesIt()
    {
        var shell = await ShellAsync();

        var shown = IoC.GetService<MainViewModel>().FeedbackCommand.ExecuteAsync(null);
        await Until(() => Dialog<FeedbackControl>(shell) != null);
        // While the feedback dialog shows, the dialog service must report a dialog as open.
        Assert.True(IoC.GetService<IContentDialogService>().IsDialogOpen());

        ClickPrimary(Dialog<FeedbackControl>(shell));
        await Until(() => shown.IsCompleted);
        // After closing, no dialog holding a FeedbackControl may remain.
        Assert.Null(Dialog<FeedbackControl>(shell));
    }

    [AvaloniaFact]
    public async Task AcceptDaysOfTheScheduleOpensItsDialogAndItsButtonConfirms()
    {
        var shell = await ShellAsync();

        // The command runs on the view model taken from IoC, without opening the schedule page
        // first.
        IoC.GetService<ScheduleViewModel>().AcceptDaysCommand.Execute(null);
        await Until(() => Dialog<AcceptCancelDaysControl>(shell) != null);

        ClickPrimary(Dialog<AcceptCancelDaysControl>(shell));
        await Until(() => Dialog<AcceptCancelDaysControl>(shell) == null);
    }

    [AvaloniaFact]
    public async Task ADialogViewModelOpensTheControlOfItsTemplateWithItsValues()
    {
        var shell = await ShellAsync();
        var commands = IoC.GetService<ICommandService>();
        // The course and student are added to the shared database under names used only by this
        // test.
        var course = await commands.AddCourse("Shell rename course", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var student = await commands.AddNewStudentToCourse("Cleo", "Shellrename", course);

        // As the avatar's "change name" opens it: the view model names its template (EditStudentNameTemplate).
        var shown = IoC.GetService<IContentDialogService>().ShowAsync(IoC.GetService<IRequestScopeFactory>().CreateEditStudentName(student));
        await Until(() => Dialog<EditStudentNameView>(shell) != null);
        var dialog = Dialog<EditStudentNameView>(shell);
        // The name text box is filled in after the dialog attaches, so the test polls until one
        // box holds the student's last name.
        await Until(() => dialog.GetVisualDescendants().OfType<TextBox>().Any(box => box.Text == "Shellrename"));

        ClickPrimary(dialog);
        await Until(() => shown.IsCompleted);
        // Closing with the primary button must make ShowAsync's result DialogResult.Primary.
        Assert.Equal(DialogResult.Primary, shown.Result);
    }

    [AvaloniaFact]
    public async Task TheStartAgendaOpensTheCurrentLessonWhenTheSettingIsOn()
    {
        var shell = await ShellAsync();
        var commands = IoC.GetService<ICommandService>();
        var course = await commands.AddCourse("Shell current lesson course", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var now = DateTime.Now.TimeOfDay;
        // The lesson runs from an hour before now to an hour after, clamped to today. At 00:30 it
        // starts at 00:00, and at 22:30 it ends at 23:59, so it always contains the current time.
        await commands.AddLessons(course.id, "R1", DateTime.Today, DateTime.Today,
            now > TimeSpan.FromHours(1) ? now - TimeSpan.FromHours(1) : TimeSpan.Zero,
            now < TimeSpan.FromHours(22) ? now + TimeSpan.FromHours(1) : new TimeSpan(23, 59, 0),
            AppointmentRuleRepetitionEnum.Once, false);
        var settings = IoC.GetService<ITeacherStudioSettingsService>();
        // The setting is switched on before the agenda loads, because loading is what navigates to
        // the current lesson.
        settings.NavigateToCurrentLesson = true;

        // What MainView's start-up runs once the database is open.
        await IoC.GetService<ScheduleViewModel>().LoadAgendaDays();
        await Until(() => Pages(shell).Children.Last() is LessonView);

        // Switched off again and back home, so later agenda loads leave the shared shell at home.
        settings.NavigateToCurrentLesson = false;
        IoC.GetService<MainViewModel>().HomeCommand.Execute(null);
        await Until(() => Pages(shell).Children.Count == 1);
    }

    [AvaloniaFact]
    public async Task EveryDialogNameTheCodeOpensHasItsControlAndAnUnknownNameThrows()
    {
        await ShellAsync();
        var factory = IoC.GetService<IDialogControlFactory>();
        var names = new[]
        {
            "AddStudentTemplate", "CancelAppointmentTemplate", "AddChecklistDialogTemplate", "AddTodoListDialogTemplate",
            "EditChecklistTemplate", "AddAppointmentTemplate", "AddLessonTemplate", "EditAppointmentTitleNotesTemplate",
            "EditAppointmentRuleTitleNotesTemplate", "EditAppointmentsTitleNotesTemplate", "ScheduleOptionsTemplate",
            "ConnectToCalendarTemplate", "UpdateHistoryTemplate", "FeedbackTemplate", "EditCourseTemplate",
            "DeleteCourseTemplate", "AddGradingKeyTemplate", "EditAttendanceTemplate", "EditAttendanceRemarkTemplate",
            "CheckLoginPasswordTemplate", "ChangePasswordTemplate", "ImportStudentsTemplate", "ActivatePlusLicenseTemplate",
            "SelectStudentsToGradeTemplate", "AcceptCancelDaysTemplate", "ChooseCalendarsTemplate", "ChooseTermTemplate",
            "DeleteStudentTemplate", "RemoveStudentTemplate", "DeleteTermTemplate", "EditRemarkTemplate",
            "RemoveOverwrittenGradeTemplate", "RescheduleAppointmentTemplate", "EditStudentNameTemplate",
        };

        // Every name in the list must give a non-null control, and an unknown name must throw
        // ArgumentException.
        Assert.All(names, name => Assert.NotNull(factory.CreateControl(name)));
        Assert.Throws<ArgumentException>(() => factory.CreateControl("NoSuchTemplate"));
    }

    [AvaloniaFact]
    public async Task StartUpNotificationsTellOfAnUnexcusedAbsenceFromTheThirdOn()
    {
        var shell = await ShellAsync();
        var commands = IoC.GetService<ICommandService>();
        var data = IoC.GetService<IDataService>();
        var course = await commands.AddCourse("Shell absence course", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var absent = await commands.AddNewStudentToCourse("Abe", "Shellabsent", course);
        // Her birthday notice shows that a check has run.
        var birthday = await commands.AddNewStudentToCourse("Cleo", "Shellcheckrun", course);
        await commands.ChangeBirthday(birthday.id, DateTime.Today.AddYears(-12));
        // Weekly lessons from 21 to 7 days ago; the test uses the first three of them.
        await commands.AddLessons(course.id, "R1", DateTime.Today.AddDays(-21), DateTime.Today.AddDays(-7), TimeSpan.FromHours(8), TimeSpan.FromHours(9), AppointmentRuleRepetitionEnum.EveryWeek, false);
        // Attendance is recorded against the student's membership in the course, not against the
        // student alone.
        var membership = data.GetCourseMembership(course, absent);
        var lessons = data.GetAppointments(course).ToList();
        var settings = IoC.GetService<ITeacherStudioSettingsService>();
        settings.ShowBirthdayNotifications = settings.CheckForUnexcusedAbsence = true;
        var window = TopLevel.GetTopLevel(shell);
        // A notification counts as shown when a NotificationCard anywhere in the window has a
        // message containing the name.
        bool Shown(string name) => window.GetVisualDescendants().OfType<NotificationCard>()
            .Any(card => card.Content is INotification notification && notification.Message.Contains(name));

        // After two missed lessons the birthday notice proves the check has run, yet no absence
        // notice may appear.
        foreach (var lesson in lessons.Take(2))
            await commands.UpdateAttendance(membership.id, lesson.id, 0, AttendanceStatusEnum.Missing);
        IoC.GetService<MainViewModel>().CheckForStartupNotifications();
        await Until(() => Shown("Shellcheckrun"));
        Assert.False(Shown("Shellabsent"));

        // A third missed lesson is expected to bring the absence notice on the next check.
        await commands.UpdateAttendance(membership.id, lessons[2].id, 0, AttendanceStatusEnum.Missing);
        IoC.GetService<MainViewModel>().CheckForStartupNotifications();
        await Until(() => Shown("Shellabsent"));
    }

    [AvaloniaFact]
    public async Task StartUpNotificationsShowAStudentWhoseBirthdayIsToday()
    {
        var shell = await ShellAsync();
        var commands = IoC.GetService<ICommandService>();
        var course = await commands.AddCourse("Shell birthday course", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var student = await commands.AddNewStudentToCourse("Bea", "Shellbirthday", course);
        // A birthday twelve years back from today falls on today.
        await commands.ChangeBirthday(student.id, DateTime.Today.AddYears(-12));
        IoC.GetService<ITeacherStudioSettingsService>().ShowBirthdayNotifications = true;

        IoC.GetService<MainViewModel>().CheckForStartupNotifications();

        // Notification cards are looked up from the top-level window, not only inside the shell.
        var window = TopLevel.GetTopLevel(shell);
        await Until(() => window.GetVisualDescendants().OfType<NotificationCard>()
            .Any(card => card.Content is INotification notification && notification.Message.Contains("Shellbirthday")));
    }
}
