/*
 * Tests the course features end to end in a headless Avalonia window. Each test calls Start,
 * builds courses through the command service, runs the same commands or dialog buttons a user
 * would, and then checks the result in the data service or the visual tree. The helpers share one
 * pattern: NewCourse and HomeTile make a course and wait for its home tile, CoursePage also opens
 * it, OpenDialog finds a content dialog by the control inside it, and Press invokes a button
 * through its automation peer and then pumps. Commands finish after the call returns, so results
 * are polled with TestApp.WaitUntil before they are asserted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Automation.Peers;
using Avalonia.Automation.Provider;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Media;
using Avalonia.VisualTree;
using ClosedXML.Excel;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.Services;
using DrateTo.TeacherStudio.ViewModels;
using TeacherStudio.Controls;
using TeacherStudio.Views;
using TeacherStudio.Views.Controls;
using Xunit;

namespace TeacherStudio.Tests;

/// <summary>
/// Courses: each job starts where the user starts it (home, the course tile, the
/// course page's menu) and ends in the database.
/// </summary>
public class CoursesTests
{
    /// <summary>
    /// These are expression-bodied properties, so the service is resolved from IoC on every access
    /// and nothing is captured before Start has run in a test.
    /// </summary>
    private static IDataService Data => IoC.GetService<IDataService>();
    private static ICommandService Commands => IoC.GetService<ICommandService>();
    private static INavigationService Navigation => IoC.GetService<INavigationService>();

    /// <summary>
    /// Adds a course from home with the import option on; the new course must come with the
    /// students of the chosen source course.
    /// </summary>
    [AvaloniaFact]
    public async Task AddCourseFromHomeImportsStudentsOfAnotherCourse()
    {
        var window = await Start();
        var source = await NewCourse("Add source");
        await Commands.AddNewStudentToCourse("Ada", "Source", source);
        var main = IoC.GetService<MainViewModel>();

        main.AddCourseCommand.Execute(null);
        // OpenDialog polls until a dialog holding an AddCourseControl is in the visual tree,
        // because the command opens it after Execute returns.
        var dialog = await OpenDialog<AddCourseControl>(window);
        var addCourse = Assert.IsType<AddCourseViewModel>(dialog.DataContext);
        // An empty title is refused: the add button stays disabled.
        Assert.False(PrimaryButton(dialog).IsEffectivelyEnabled);

        addCourse.Title = "Added 6c";
        addCourse.ImportFromCourseCommand.Execute(null);
        // Courses holds wrappers, so the source is matched by its underlying id; Single fails the
        // test if none or several match.
        addCourse.SelectedImportCourse = addCourse.Courses.Single(course => course.Course.id == source.id);
        await Press(PrimaryButton(dialog));

        // The home list is waited on first because the add completes after Press returns. The
        // database is read only after that, and Single fails if the title was stored more than
        // once.
        await TestApp.WaitUntil(() => main.Courses.Any(course => course.Title == "Added 6c"));
        var added = Data.GetCourses(false, true).Single(course => course.title == "Added 6c");
        // Exactly one student with the source student's first name shows that the import copied
        // the source's roster.
        Assert.Equal(new[] { "Ada" }, Data.GetStudents(added).Select(student => student.firstName));
        Assert.Contains(main.Courses, course => course.Course.id == added.id);
    }

    [AvaloniaFact]
    public async Task OpenACourseFromItsTileShowsItsTabsAndMenu()
    {
        var window = await Start();
        var course = await NewCourse("Open 7a");
        var tile = await HomeTile(course);

        tile.ShowCommand.Execute(null);
        // ShownCourseId stays null or another id until a CourseView for this course is on top;
        // Pump then lets the page build its tabs.
        await TestApp.WaitUntil(() => ShownCourseId(window) == course.id);
        await Pump();

        var page = Assert.IsType<CourseView>(CurrentPage(window));
        Assert.Equal(course.id, Assert.IsType<CourseViewModel>(page.DataContext).Course.id);
        // The first TabControl found under the page must hold four tabs.
        Assert.Equal(4, page.GetVisualDescendants().OfType<TabControl>().First().ItemCount);
        Assert.Equal("Open 7a", IoC.GetService<MainViewModel>().Title);
        var shown = (CourseViewModel)page.DataContext;
        // The main menu must carry the page's own export command; the predicate compares the
        // command objects directly.
        Assert.Contains(IoC.GetService<MainViewModel>().MenuItems, item => item.Command == shown.ExportToExcelCommand);
    }

    [AvaloniaFact]
    public async Task EditACourseFromItsMenu()
    {
        var window = await Start();
        var course = await CoursePage(window, "Edit 8b");

        course.EditCourseCommand.Execute(null);
        var dialog = await OpenDialog<EditCourseControl>(window);
        var edit = Assert.IsType<EditCourseViewModel>(dialog.DataContext);
        // Clearing the title must disable the save button before valid values are entered.
        edit.Title = "";
        Assert.False(PrimaryButton(dialog).IsEffectivelyEnabled);
        edit.Title = "Edited 8b";
        edit.Id = "8B-1";
        await Press(PrimaryButton(dialog));

        // Polled because saving ends after Press returns; the stored title and code are then
        // compared together as one tuple.
        await TestApp.WaitUntil(() => Data.GetCourse(course.Course.id).title == "Edited 8b");
        var stored = Data.GetCourse(course.Course.id);
        Assert.Equal(("Edited 8b", "8B-1"), (stored.title, stored.courseId));
    }

    [AvaloniaFact]
    public async Task AnEditedCourseShowsItsNewTitleAndColourOnItsPageAndOnHome()
    {
        var window = await Start();
        var course = await CoursePage(window, "Home 8h");
        var main = IoC.GetService<MainViewModel>();

        course.EditCourseCommand.Execute(null);
        var dialog = await OpenDialog<EditCourseControl>(window);
        var edit = Assert.IsType<EditCourseViewModel>(dialog.DataContext);
        edit.Title = "Home 8h edited";
        // The expected colour is read back from edit.Color, so the test holds for whatever colour
        // the view model maps index 3 to.
        edit.SelectedColorIndex = 3;
        await Press(PrimaryButton(dialog));

        // The bar over the page and the tile on Home below it are drawn anew.
        var bar = window.GetVisualDescendants().OfType<NavigationBar>().Single();
        // A visual counts as showing the edit if any TextBlock below it has exactly the new title.
        bool Shows(Visual visual) => visual.GetVisualDescendants().OfType<TextBlock>().Any(text => text.Text == "Home 8h edited");
        await TestApp.WaitUntil(() => Shows(bar) && window.GetVisualDescendants().OfType<CourseTileView>().Any(Shows));
        // The cast requires the bar's background to be a solid brush, and its colour must equal
        // the parsed colour string.
        Assert.Equal(Color.Parse(edit.Color), ((ISolidColorBrush)bar.Background).Color);
    }

    [AvaloniaFact]
    public async Task ArchiveAndUnarchiveACourseFromItsTile()
    {
        await Start();
        var tile = await HomeTile(await NewCourse("Archive 9c"));

        // ShowHideCommand toggles: the first run hides the course and the second run shows it
        // again, each checked in the database.
        tile.ShowHideCommand.Execute(null);
        await TestApp.WaitUntil(() => Data.GetCourse(tile.Course.id).isHidden);
        Assert.True(Data.GetCourse(tile.Course.id).isHidden);
        // Queried with (false, false), the hidden course must no longer be listed.
        Assert.DoesNotContain(Data.GetCourses(false, false), course => course.id == tile.Course.id);

        tile.ShowHideCommand.Execute(null);
        await TestApp.WaitUntil(() => !Data.GetCourse(tile.Course.id).isHidden);
        Assert.False(Data.GetCourse(tile.Course.id).isHidden);
    }

    [AvaloniaFact]
    public async Task DeleteACourseWithAllItsTermsAndItsStudentsFromItsTile()
    {
        var window = await Start();
        var course = await NewCourse("Delete 10d");
        var student = await Commands.AddNewStudentToCourse("Del", "Only", course);
        var elsewhere = await Commands.AddNewStudentToCourse("Del", "Elsewhere", course);
        // The second student also joins a course that is kept, so the delete must spare them,
        // while the first student belongs only to the deleted course.
        await Commands.AddStudentToCourse(await NewCourse("Keep 10d"), elsewhere!);
        // The tile used below is the continued term's tile, so deleting it must also remove the
        // first term, as checked after the wait.
        var nextTerm = await Commands.ContinueCourse(course.id);
        var tile = await HomeTile(nextTerm!);

        tile.ShowDeleteFlyoutCommand.Execute(null);
        var dialog = await OpenDialog<DeleteCourseControl>(window);
        // DeleteStudents is set on the tile after the dialog is open and before the confirm, so
        // students left without a course are removed too.
        tile.DeleteStudents = true;
        await Press(PrimaryButton(dialog));
        // Only the next term's removal is polled; the first term and the students are asserted
        // afterwards.
        await TestApp.WaitUntil(() => Data.GetCourse(nextTerm!.id) == null);

        Assert.Null(Data.GetCourse(course.id));
        Assert.DoesNotContain(Data.GetStudents(), s => s.id == student!.id);
        Assert.Contains(Data.GetStudents(), s => s.id == elsewhere!.id);
    }

    [AvaloniaFact]
    public async Task NewTermThenSwitchBackAndDeleteIt()
    {
        var window = await Start();
        var course = await CoursePage(window, "Term 11e");
        await Commands.AddNewStudentToCourse("Tom", "Term", course.Course);

        course.ContinueCourseCommand.Execute(null);
        await Press(PrimaryButton(await OpenDialog<ContinueCourseControl>(window)));
        // The pattern `is { } id` requires a shown course that is not null and differs from the
        // original, meaning the new term is on screen.
        await TestApp.WaitUntil(() => ShownCourseId(window) is { } id && id != course.Course.id);
        // Two terms are expected, with index 1 as the new one; the next assert ties that index to
        // the page now shown.
        var terms = Data.GetTerms(course.Course);
        Assert.Equal(2, terms.Count);
        var newTerm = CurrentCourse(window);
        Assert.Equal(terms[1].id, newTerm.Course.id);
        Assert.Equal(new[] { "Tom" }, Data.GetStudents(terms[1]).Select(student => student.firstName));

        newTerm.ChooseTermCommand.Execute(null);
        var dialog = await OpenDialog<ChooseTermControl>(window);
        var choose = Assert.IsType<ChooseTermViewModel>(dialog.DataContext);
        // Terms lists wrappers, and the original term is chosen by its id.
        choose.SelectedTerm = choose.Terms.Single(term => term.Course.id == course.Course.id);
        await Press(PrimaryButton(dialog));
        await TestApp.WaitUntil(() => ShownCourseId(window) == course.Course.id);
        Assert.Equal(course.Course.id, CurrentCourse(window).Course.id);

        // The question can be left without deleting.
        CurrentCourse(window).DeleteTermCommand.Execute(null);
        // Cancel is found by its localized text; Single fails if the dialog shows no such button
        // or more than one.
        dialog = await OpenDialog<DeleteTermControl>(window);
        await Press(dialog.GetVisualDescendants().OfType<Button>().Single(button => Equals(button.Content, DrateTo.TeacherStudio.Localization.Resources.Cancel)));
        // Once the dialog has left the tree, both terms must still exist.
        await TestApp.WaitUntil(() => !window.GetVisualDescendants().Contains(dialog));
        Assert.Equal(2, Data.GetTerms(course.Course).Count);

        CurrentCourse(window).DeleteTermCommand.Execute(null);
        await Press(PrimaryButton(await OpenDialog<DeleteTermControl>(window)));
        // Deleting the shown original term must move the page to the remaining term and leave
        // exactly one term.
        await TestApp.WaitUntil(() => ShownCourseId(window) == terms[1].id && Data.GetTerms(terms[1]).Count == 1);
        Assert.Equal(new[] { terms[1].id }, Data.GetTerms(terms[1]).Select(term => term.id));
        Assert.Equal(terms[1].id, CurrentCourse(window).Course.id);
    }

    [AvaloniaFact]
    public async Task ExportACourseToExcelAndToCsv()
    {
        var window = await Start();
        var course = await CoursePage(window, "Export 12f");
        // The membership id, not the student id, is what the attendance and remark commands below
        // take.
        var eve = Data.GetCourseMembership(course.Course, await Commands.AddNewStudentToCourse("Eve", "Export", course.Course)).id;
        var emil = Data.GetCourseMembership(course.Course, await Commands.AddNewStudentToCourse("Emil", "Export", course.Course)).id;
        // In one lesson Eve is absent and Emil has no material; both have a remark.
        var lesson = await Commands.CreateAdHocLesson(course.Course.id, DateTime.Today, true);
        // Eve is marked absent and, below, Emil is marked as having no material; each gets a
        // remark, all in the same lesson.
        await Commands.UpdateAttendance(eve, lesson.id, 0, AttendanceStatusEnum.Missing);
        await Commands.ChangeMaterialMissing(emil, lesson.id, 0, true);
        await Commands.UpdateAttendanceRemark(eve, lesson.id, 0, "ill");
        await Commands.UpdateAttendanceRemark(emil, lesson.id, 0, "forgot");
        // A new GUID in "N" form (32 hex digits, no dashes) gives every run its own folder under
        // the temp path.
        var folder = Path.Combine(Path.GetTempPath(), "TeacherStudio.Tests", Guid.NewGuid().ToString("N"));
        using var opener = new DesktopOpener(folder);
        try
        {
            // Export returns only after the dialog has closed and the file is non-empty, or after
            // its time limit.
            var xlsx = await Export(window, course, folder, "export.xlsx", csv: false);
            using (var workbook = new XLWorkbook(xlsx))
            {
                var contacts = workbook.Worksheet(DrateTo.TeacherStudio.Localization.Resources.ContactInfo);
                // Rows 3 and 4 of column 1 hold the two first names; both sides are sorted, so
                // either row order passes.
                Assert.Equal(new[] { "Eve", "Emil" }.OrderBy(n => n), new[] { contacts.Cell(3, 1).GetString(), contacts.Cell(4, 1).GetString() }.OrderBy(n => n));
                // Course book, attendance, lesson plan, contacts, one per student, grades, grades with categories.
                Assert.Equal(8, workbook.Worksheets.Count);
                Assert.Contains(workbook.Worksheets, sheet => sheet.Name == "Eve Export");
                // Absent and no material print different letters, and the legend names each letter once.
                var attendance = workbook.Worksheet(DrateTo.TeacherStudio.Localization.Resources.Attendance);
                // Column 3 of rows 3 and 4 holds each student's mark for the lesson, so absent and
                // no material must print different text.
                Assert.NotEqual(attendance.Cell(3, 3).GetString().Trim(), attendance.Cell(4, 3).GetString().Trim());
                // The legend text has the form "Label: a - x, b - y". Splitting once at ": " drops
                // the label, splitting at ", " gives the entries, and the text before " - " is
                // each letter, giving [a, b].
                var letters = attendance.Cell(6, 1).GetString().Split(": ", 2)[1].Split(", ").Select(entry => entry.Split(" - ")[0]).ToList();
                // Distinct keeps the first occurrences in order, so the list equals it only if no
                // letter repeats.
                Assert.Equal(letters.Distinct(), letters);
                // The course book lists the lesson's remarks separated by commas.
                var remarks = workbook.Worksheet(DrateTo.TeacherStudio.Localization.Resources.ExcelExportIncludeCourseBook).Cell(2, 6).GetString().Split('\n').Last().Trim();
                // Cell (2,6) of the course-book sheet is split on newlines and its last line
                // taken. The "b) " prefix (3 characters) is cut, and the rest is split on ", " and
                // sorted, so the remarks match in any order.
                Assert.Equal(new[] { "Emil Export: forgot", "Eve Export: ill" }, remarks["b) ".Length..].Split(", ").Order());
            }
            // This is a substring check: the text the opener reports must contain the saved path.
            Assert.Contains(xlsx, await opener.Opened(xlsx));

            var csv = await Export(window, course, folder, "export.csv", csv: true);
            Assert.Contains(csv, await opener.Opened(csv));
            var rows = File.ReadAllLines(csv);
            // Each student's CSV row begins with the first name, a comma, then the last name.
            Assert.Contains(rows, row => row.StartsWith("Eve,Export"));
            Assert.Contains(rows, row => row.StartsWith("Emil,Export"));
        }
        finally
        {
            // Done in finally, so the settings flag is false again even when an assertion above
            // failed.
            IoC.GetService<ITeacherStudioSettingsService>().UseCsvExport = false;
        }
    }

    [AvaloniaFact]
    public async Task MailToACourseOpensOneMailToItsStudentsInBcc()
    {
        var window = await Start();
        var course = await CoursePage(window, "Mail 13g");
        var ann = await Commands.AddNewStudentToCourse("Ann", "Mail", course.Course);
        var ben = await Commands.AddNewStudentToCourse("Ben", "Mail", course.Course);
        await Commands.AddEmail(ann.id, "home", "ann@example.org");
        await Commands.AddEmail(ben.id, "home", "ben@example.org");
        using var opener = new DesktopOpener(Path.Combine(Path.GetTempPath(), "TeacherStudio.Tests", Guid.NewGuid().ToString("N")));

        // The command's task is awaited through TestApp.WaitFor before the opener is read.
        await TestApp.WaitFor(CurrentCourse(window).SendMailCommand.ExecuteAsync(null));

        // The addresses must form a single link with no recipient, joined by ';' in bcc in the
        // order the students were added.
        Assert.Equal("mailto:?bcc=ann@example.org;ben@example.org", (await opener.Opened("mailto:")).Trim());
    }

    [AvaloniaFact]
    public async Task StudentsTabShowsStudentsAddedFromItsPlusMenuAtOnce()
    {
        var window = await Start();
        var other = await NewCourse("Students other");
        var existing = await Commands.AddNewStudentToCourse("Ida", "Existing", other);
        var course = await CoursePage(window, "Students 16j");
        // The "+" menu is on the Students tab.
        CurrentPage(window).GetVisualDescendants().OfType<TabControl>().First().SelectedIndex = 1;
        // Selecting index 1 shows the Students tab. The wait for SortedStudents makes sure the
        // list is loaded before students are added.
        await TestApp.WaitUntil(() => course.StudentsPerformance.SortedStudents != null);

        // Item 0 of the "+" menu opens the new-student dialog, and item 1 opens the picker of
        // existing students.
        course.AddStudentMenuItems[0].Command.Execute(null);
        var dialog = await OpenDialog<AddStudentControl>(window);
        var add = Assert.IsType<AddStudentToCourseViewModel>(dialog.DataContext);
        (add.FirstName, add.LastName) = ("New", "Student");
        await Press(PrimaryButton(dialog));
        // The save is polled in the database before the secondary button is pressed on the same
        // dialog to leave it.
        await TestApp.WaitUntil(() => Data.GetStudents(course.Course).Any());
        // The secondary button is found by its text, and First fails the test if it is not shown.
        await Press(dialog.GetVisualDescendants().OfType<Button>().First(button => Equals(button.Content, dialog.SecondaryButtonCommandText)));
        // The row must appear in the already loaded list without reopening the page.
        await TestApp.WaitUntil(() => course.StudentsPerformance.SortedStudents!.Any(row => row.Student.firstName == "New"));

        course.AddStudentMenuItems[1].Command.Execute(null);
        var picker = await OpenDialog<StudentsPickerControl>(window);
        // The query narrows the picker to the student from the other course.
        Assert.IsType<StudentsPickerViewModel>(picker.DataContext).QueryText = "ida existing";
        // Tick searches the tree again on each call, so it finds the check box after the filtered
        // list is rebuilt. It matches by the student id behind the box and returns null while the
        // box is absent.
        CheckBox Tick() => picker.GetVisualDescendants().OfType<CheckBox>().SingleOrDefault(box => box.DataContext is StudentViewModel s && s.Student.id == existing.id);
        await TestApp.WaitUntil(() => Tick() != null);
        Tick().IsChecked = true;
        await Press(PrimaryButton(picker));
        await TestApp.WaitUntil(() => course.StudentsPerformance.SortedStudents!.Any(row => row.Student.id == existing.id));
    }

    [AvaloniaFact]
    public async Task CoursePlanShowsLessonsAddedFromItAtOnce()
    {
        var window = await Start();
        var course = await CoursePage(window, "Plan 17k");
        // A new course starts with no agenda.
        Assert.False(course.HasAgenda);

        // The plan page's own Add button.
        var plan = window.GetVisualDescendants().OfType<CoursePlanningView>().Single(view => view.DataContext == course);
        // The planning view is matched by sharing this course's view model, and its button by the
        // name "AddButton".
        await Press(plan.GetVisualDescendants().OfType<IconButton>().Single(button => button.Name == "AddButton"));
        await Press(PrimaryButton(await OpenDialog<AddLessonControl>(window)));

        await TestApp.WaitUntil(() => course.HasAgenda);
        // The page's agenda must hold as many entries as the data service returns for the course.
        Assert.Equal(Data.GetAppointments(course.Course, true).Count, course.AgendaAppointments.Count);
    }

    [AvaloniaFact]
    public async Task AdvancedCoursesPageStaysBehindItsLicenceAndListsTheCourses()
    {
        var window = await Start();
        var course = await NewCourse("Advanced 15i");
        var main = IoC.GetService<MainViewModel>();
        // The entry that would run this command is not visible on the main view model.
        Assert.False(main.IsCoursesVisible);

        // Behind the gate: what the pane's hidden "Courses" button runs.
        main.CoursesCommand.Execute(null);
        // Calling the command directly still navigates, as the page check by its key shows.
        await Pump();

        // The current page is checked by its key string.
        Assert.True(Navigation.IsCurrentPage("Views.NewCoursesPage"));
        var masterDetail = IoC.GetService<CoursesMasterDetailViewModel>();
        // LoadItems is awaited before Items is read.
        await masterDetail.LoadItems();
        Assert.Contains(masterDetail.Items, item => item.Course.id == course.id);
    }

    // --- rules the jobs rest on ---

    [AvaloniaFact]
    public async Task MailToACourseWithoutAddressesSaysSo()
    {
        var window = await Start();
        var course = await CoursePage(window, "No mail 14h");
        await Commands.AddNewStudentToCourse("Nia", "NoMail", course.Course);

        // The task is kept but not awaited, because it finishes only after the message box is
        // answered. Pump lets the box render, and Cancel below closes it so the task can be
        // awaited.
        var sent = CurrentCourse(window).SendMailCommand.ExecuteAsync(null);
        await Pump();

        var noAddressesMessageShown = window.GetVisualDescendants().OfType<TextBlock>().Any(text => text.Text == DrateTo.TeacherStudio.Localization.Resources.NoStudentsWithEmailAddresses);
        Assert.True(noAddressesMessageShown);
        IoC.GetService<IMessageBoxService>().Cancel();
        await TestApp.WaitFor(sent);
    }

    [AvaloniaFact]
    public async Task DeleteSeveralCoursesOnTheAdvancedPage()
    {
        await Start();
        var first = await NewCourse("Several 1");
        var second = await NewCourse("Several 2");
        var masterDetail = IoC.GetService<CoursesMasterDetailViewModel>();
        await masterDetail.LoadItems();

        // Selection mode is toggled on before items are added, and both courses are added in one
        // call as a list of object.
        masterDetail.ToggleSelectionCommand.Execute(null);
        // Only the two courses made here are selected, matched by id.
        masterDetail.AddItemsToMultiSelection(masterDetail.Items.Where(item => item.Course.id == first.id || item.Course.id == second.id).Cast<object>().ToList());
        masterDetail.DeleteSelectedItemsCommand.Execute(null);
        await TestApp.WaitUntil(() => Data.GetCourse(first.id) == null && Data.GetCourse(second.id) == null);

        Assert.Null(Data.GetCourse(first.id));
        Assert.Null(Data.GetCourse(second.id));
    }

    // --- helpers ---

    /// <summary>The program's window, once the main view (home, page host, dialog host) is shown.</summary>
    private static async Task<Window> Start()
    {
        // Start waits for MainView, since the window exists before its content is shown.
        var window = await TestApp.StartAsync();
        await TestApp.WaitUntil(() => window.GetVisualDescendants().OfType<MainView>().Any());
        return window;
    }

    private static async Task<Course> NewCourse(string title)
    {
        // Every helper course shares this colour string and grading system; only the title
        // differs.
        return await Commands.AddCourse(title, "#FF33B5E5", GradingSystemEnum.Germany1To6);
    }

    /// <summary>The course's tile on the home page, after the home list heard of the new course.</summary>
    private static async Task<CourseViewModel> HomeTile(Course course)
    {
        var main = IoC.GetService<MainViewModel>();
        // Made through the command service, so the home list is told as the add dialog tells it.
        CommunityToolkit.Mvvm.Messaging.IMessengerExtensions.Send(CommunityToolkit.Mvvm.Messaging.WeakReferenceMessenger.Default, new CourseAddedMessage(course));
        // The tile appears only after the message reaches the home list, so the wait follows the
        // send.
        await TestApp.WaitUntil(() => main.Courses.Any(tile => tile.Course.id == course.id));
        // The list is searched again, and Single fails if the tile was added twice.
        return main.Courses.Single(tile => tile.Course.id == course.id);
    }

    /// <summary>A new course, opened from its home tile.</summary>
    private static async Task<CourseViewModel> CoursePage(Window window, string title)
    {
        // The course is made, its tile found, and the page opened from the tile, as a user would.
        var tile = await HomeTile(await NewCourse(title));
        tile.ShowCommand.Execute(null);
        await TestApp.WaitUntil(() => ShownCourseId(window) == tile.Course.id);
        await Pump();
        return CurrentCourse(window);
    }

    /// <summary>
    /// Returns null when the top page is not a CourseView or its DataContext is not a
    /// CourseViewModel, so it is usable as a poll condition.
    /// </summary>
    private static int? ShownCourseId(Window window) =>
        (CurrentPage(window) as CourseView)?.DataContext is CourseViewModel course ? course.Course.id : null;

    /// <summary>
    /// Fails the test through Assert.IsType if the top page is not a course page.
    /// </summary>
    private static CourseViewModel CurrentCourse(Window window) =>
        Assert.IsType<CourseViewModel>(Assert.IsType<CourseView>(CurrentPage(window)).DataContext);

    /// <summary>The page on top of the main view's page host.</summary>
    private static Control CurrentPage(Window window) =>
        window.GetVisualDescendants().OfType<Panel>().FirstOrDefault(panel => panel.Children.OfType<TeacherStudio.Services.IPage>().Any())?.Children.Last();

    private static async Task<string> Export(Window window, CourseViewModel course, string folder, string name, bool csv)
    {
        // The file is made empty before the export, so the loop below can tell the save happened
        // once its length is above zero.
        var path = Path.Combine(folder, name);
        File.WriteAllBytes(path, []);
        // The save dialog picks the file.
        TestStorageProvider.PickedPaths.Enqueue(path);

        // The export command comes from the page now shown, not from the view model passed in.
        CurrentCourse(window).ExportToExcelCommand.Execute(null);
        var dialog = await OpenDialog<ExportCourseToExcelView>(window);
        var export = Assert.IsType<ExportCourseToExcelViewModel>(dialog.DataContext);
        // Every sheet for the workbook; the contact list alone for the CSV file.
        export.IncludeCourseBook = export.IncludeAttendance = export.IncludeLessonPlan = export.IncludeSeparateStudents =
            export.IncludeGradesOverview = export.IncludeGradesAndCategoriesOverview = !csv;
        // The contact list is included in both cases, since the CSV check reads student rows.
        export.IncludeContactList = true;
        export.UseCsvExport = csv;
        await Press(PrimaryButton(dialog));

        // The time limit is 20 seconds, measured from this point.
        var until = DateTime.Now.AddSeconds(20);
        // The loop ends when the dialog has closed and the file has content, or at the limit. If
        // the dialog is still open at the limit, the assert below fails.
        while ((ExportDialogOpen(window) || new FileInfo(path).Length == 0) && DateTime.Now < until)
        {
            await Pump();
        }
        // The program opens the file half a second after saving it.
        await TestApp.WaitFor(Task.Delay(800));
        Assert.False(ExportDialogOpen(window));
        return path;
    }

    /// <summary>
    /// The export dialog counts as open while its view is anywhere in the window's tree.
    /// </summary>
    private static bool ExportDialogOpen(Window window) => window.GetVisualDescendants().OfType<ExportCourseToExcelView>().Any();

    /// <summary>The open dialog that shows a TControl.</summary>
    private static async Task<AvaloniaContentDialog> OpenDialog<TControl>(Window window)
    {
        // LastOrDefault takes the last matching dialog in tree order, and null means none is shown
        // yet.
        AvaloniaContentDialog Find() => window.GetVisualDescendants().OfType<AvaloniaContentDialog>()
            .LastOrDefault(dialog => dialog.ContentGrid.Children.OfType<TControl>().Any());
        await TestApp.WaitUntil(() => Find() != null);
        // After the dialog appears, Pump lets its buttons lay out and bind, and Find runs again so
        // the returned instance is current.
        await Pump();
        return Find();
    }

    /// <summary>
    /// The primary button is recognised by its content equal to the dialog's primary text, and
    /// First fails the test if it is absent.
    /// </summary>
    private static Button PrimaryButton(AvaloniaContentDialog dialog) =>
        dialog.GetVisualDescendants().OfType<Button>().First(button => Equals(button.Content, dialog.PrimaryButtonCommandText));

    /// <summary>Clicks the button as the user does: its command runs, then the dialog hears the click.</summary>
    private static async Task Press(Button button)
    {
        // Pressing a disabled button fails the test at once instead of doing nothing unseen.
        Assert.True(button.IsEffectivelyEnabled);
        ((IInvokeProvider)ControlAutomationPeer.CreatePeerForElement(button)).Invoke();
        // Pump gives the command and the dialog's own click handling time to run.
        await Pump();
    }

    /// <summary>
    /// Every pump is a fixed 300 ms delay awaited through TestApp.WaitFor.
    /// </summary>
    private static async Task Pump() => await TestApp.WaitFor(Task.Delay(300));
}
