/*
 * Headless Avalonia tests of working in a lesson: attendance, late minutes on the students tab,
 * the attendance status dialog, ad hoc lessons, seating plans, shifting lesson plans and
 * preparation lists. Each test builds a fresh course through ICommandService with
 * MakeCourseWithLessons, opens a lesson the way the schedule does, then drives view models and
 * controls as a user would. Saves and view updates run on the UI dispatcher, so the tests poll
 * with WaitUntil, which pumps dispatcher jobs, instead of asserting at once. Most checks read the
 * stored rows back through IDataService, so they test what was saved and not only what the view
 * model holds.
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
using Avalonia.Media;
using Avalonia.Threading;
using Avalonia.VisualTree;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using DrateTo.TeacherStudio.Localization;
using TeacherStudio.Controls;
using TeacherStudio.Views;
using TeacherStudio.Views.Controls;
using Xunit;

namespace TeacherStudio.Tests;

/// <summary>
/// Working in a lesson: each test makes its own course with students and lessons
/// and opens a lesson as the schedule does.
/// </summary>
public class LessonTests
{
    /// <summary>
    /// Appointments keeps creation order, so index 0 is the earliest lesson and index 1 the next
    /// one; several tests rely on this to step forward and back.
    /// </summary>
    internal record Lessons(Course Course, List<Student> Students, List<Appointment> Appointments);

    /// <summary>
    /// With the defaults the course has three students (First0 Last0 to First2 Last2) and three ad
    /// hoc lessons dated one, two and three days after today.
    /// </summary>
    internal static async Task<Lessons> MakeCourseWithLessons(string title, int students = 3, int lessons = 3)
    {
        await TestApp.StartAsync();
        var commands = IoC.GetService<ICommandService>();
        // The Guid suffix gives each call a course title of its own, so lookups by course never
        // pick up a course made by another test.
        var course = await commands.AddCourse($"{title} {Guid.NewGuid():N}", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var studentList = new List<Student>();
        for (var i = 0; i < students; i++)
        {
            studentList.Add(await commands.AddNewStudentToCourse($"First{i}", $"Last{i}", course));
        }

        var appointments = new List<Appointment>();
        for (var i = 0; i < lessons; i++)
        {
            // AddDays(i + 1) starts at tomorrow and keeps one lesson per day, so the lessons sort
            // in the same order as the list.
            appointments.Add(await commands.CreateAdHocLesson(course.id, DateTime.Today.AddDays(i + 1), true));
        }

        return new Lessons(course, studentList, appointments);
    }

    /// <summary>
    /// Each page the program navigates to is added as a child of this panel, so the last child is
    /// the page now shown.
    /// </summary>
    internal static Panel NavigationHost => (Panel)IoC.GetService<INavigationService>().Frame;

    /// <summary>
    /// Checks the condition and, while it is false, runs pending dispatcher jobs and sleeps 20 ms,
    /// for at most 20 seconds.
    /// </summary>
    internal static void WaitUntil(Func<bool> condition)
    {
        var timeout = DateTime.Now.AddSeconds(20);
        while (!condition() && DateTime.Now < timeout)
        {
            // Without pumping the dispatcher, bindings and continuations posted to the UI thread
            // would never run on this headless thread and the condition could not turn true.
            Dispatcher.UIThread.RunJobs();
            System.Threading.Thread.Sleep(20);
        }

        // The condition is checked one last time, so a timeout fails the test here instead of
        // returning quietly.
        Assert.True(condition());
    }

    /// <summary>
    /// Opens the lesson as the schedule does (AppointmentViewModel.ShowAppointmentCommand) and waits
    /// until the lesson page has loaded its facets.
    /// </summary>
    internal static CourseAppointmentViewModel OpenLesson(Course course, Appointment appointment)
    {
        // Executing ShowAppointmentCommand starts the navigation and returns before the page is
        // ready, which is why WaitForLesson follows.
        IoC.GetService<IRequestScopeFactory>().CreateAppointment(course, appointment).ShowAppointmentCommand.Execute(null);
        return WaitForLesson(appointment);
    }

    /// <summary>
    /// Waits until the dialog the program shows holds a loaded control of type T and returns that
    /// control's view model.
    /// </summary>
    internal static async Task<TViewModel> WaitForDialog<TControl, TViewModel>() where TControl : Control
    {
        var window = await TestApp.StartAsync();
        // LastOrDefault takes the newest matching control, and IsLoaded skips a control that is in
        // the tree but not yet shown.
        Func<TControl?> find = () => Avalonia.VisualTree.VisualExtensions.GetVisualDescendants(window).OfType<TControl>()
            .LastOrDefault(control => control.IsLoaded && control.DataContext is TViewModel);
        WaitUntil(() => find() != null);
        return (TViewModel)find()!.DataContext!;
    }

    /// <summary>The dialog the program shows for the view model.</summary>
    internal static AvaloniaContentDialog DialogOf(object viewModel) =>
        TopLevel.GetTopLevel(NavigationHost)!.GetVisualDescendants().OfType<AvaloniaContentDialog>().Last(dialog => dialog.DataContext == viewModel);

    /// <summary>Presses the dialog's button with that text, as the user does.</summary>
    internal static void PressButton(AvaloniaContentDialog dialog, string text) =>
        ((IInvokeProvider)new ButtonAutomationPeer(dialog.GetVisualDescendants().OfType<Button>().Single(button => button.Content as string == text))).Invoke();

    internal static CourseAppointmentViewModel WaitForLesson(Appointment appointment)
    {
        // A LessonView on top is not enough: the lesson must have selected this appointment and
        // every facet must have loaded, or the attendance list and lesson plan read below could
        // still be empty.
        WaitUntil(() => NavigationHost.Children.LastOrDefault() is LessonView { DataContext: CourseAppointmentViewModel lesson }
                        && lesson.SelectedItem?.id == appointment.id && lesson.Facettes.All(facette => facette.IsLoaded));
        // The pattern variable of the lambda can't be used outside it, so the view model is read
        // from the top child a second time.
        return (CourseAppointmentViewModel)NavigationHost.Children.Last().DataContext!;
    }

    [AvaloniaFact]
    public async Task OpeningALessonFromTheScheduleShowsItsStudentsAndStepsToTheNextLesson()
    {
        var data = await MakeCourseWithLessons("Lesson open");

        var lesson = OpenLesson(data.Course, data.Appointments[1]);

        Assert.Equal(data.Course.title, lesson.Title);
        // Items holds the course's lessons that the page can step through, here the three made
        // above.
        Assert.Equal(3, lesson.Items!.Count);
        Assert.Equal(data.Students.Select(s => s.id).OrderBy(id => id),
            lesson.Attendances.Attendances.Select(a => a.Student.id).OrderBy(id => id));

        // NextItemCommand switches to the following lesson on the same page, so both the selection
        // and the Appointment property must move on to lesson index 2.
        lesson.NextItemCommand.Execute(null);
        WaitUntil(() => lesson.SelectedItem?.id == data.Appointments[2].id);
        Assert.Equal(data.Appointments[2].id, lesson.Appointment.Appointment.id);
    }

    [AvaloniaFact]
    public async Task AttendanceMarkedInTheLessonIsStoredAndShowsAgainOnReopening()
    {
        var data = await MakeCourseWithLessons("Lesson attendance");
        var dataService = IoC.GetService<IDataService>();
        var lesson = OpenLesson(data.Course, data.Appointments[0]);
        var rows = lesson.Attendances.Attendances.OrderBy(a => a.Student.id).ToList();

        // Setting AttendanceStatus on a row view model is enough to store it; no save command is
        // needed for the status.
        rows[0].AttendanceStatus = AttendanceStatusEnum.Present;
        rows[1].AttendanceStatus = AttendanceStatusEnum.Missing;
        rows[2].AttendanceStatus = AttendanceStatusEnum.Late;
        // This waits until Late is stored before the minutes, homework and remark of the same row
        // are changed.
        WaitUntil(() => dataService.GetAttendance(data.Course, data.Students[2], data.Appointments[0]).attendancestatusFK == AttendanceStatusEnum.Late.GetDBId());
        rows[2].MinutesLate = 7;
        rows[2].IsHomeworkMissing = true;
        rows[2].EditRemark = "forgot the book";
        rows[2].SaveRemarkCommand.Execute(null);

        // Student 1's Missing status is checked as well, which shows that every row's status was
        // stored and not only the last one edited.
        WaitUntil(() => dataService.GetAttendance(data.Course, data.Students[2], data.Appointments[0]) is { minutesLate: 7, homeworkMissing: true, remark: "forgot the book" }
                        && dataService.GetAttendance(data.Course, data.Students[1], data.Appointments[0]).attendancestatusFK == AttendanceStatusEnum.Missing.GetDBId());
        // Typing another remark and then the saved one again keeps the saved one.
        rows[2].EditRemark = "lost the book";
        // The remark is typed back to the text already saved, so Remarks must still show that text
        // after SaveRemarkCommand.
        rows[2].EditRemark = "forgot the book";
        rows[2].SaveRemarkCommand.Execute(null);
        Assert.Equal("forgot the book", rows[2].Remarks);

        // Going back leaves the lesson page, so reopening it builds a new view model filled from
        // stored data.
        await IoC.GetService<INavigationService>().GoBack();
        var reopened = OpenLesson(data.Course, data.Appointments[0]).Attendances.Attendances.OrderBy(a => a.Student.id).ToList();
        Assert.Equal(AttendanceStatusEnum.Present, reopened[0].AttendanceStatus);
        Assert.Equal(AttendanceStatusEnum.Missing, reopened[1].AttendanceStatus);
        Assert.Equal(AttendanceStatusEnum.Late, reopened[2].AttendanceStatus);
        Assert.Equal(7, reopened[2].MinutesLate);
        Assert.True(reopened[2].IsHomeworkMissing);
        Assert.Equal("forgot the book", reopened[2].Remarks);
    }
    // The students tab counts the minutes of excused-late lessons alone, not those left on a
    // lesson that was then marked absent.
    [AvaloniaFact]
    public async Task TheStudentsTabSumsTheMinutesOfExcusedLateLessonsOnly()
    {
        // One student and two lessons, so the students tab has a single row to read.
        var data = await MakeCourseWithLessons("Lesson minutes", students: 1, lessons: 2);
        var commands = IoC.GetService<ICommandService>();
        var membership = IoC.GetService<IDataService>().GetCourseMembership(data.Course, data.Students[0]).id;
        // Lesson 0 gets 10 minutes and then ExcusedLate; lesson 1 gets 5 minutes and then Missing,
        // so the 5 minutes stay stored on a lesson that no longer counts as late. The expected sum
        // is 10 and not 15.
        await commands.ChangeAttendanceMinutesLate(membership, data.Appointments[0].id, 0, 10);
        await commands.UpdateAttendance(membership, data.Appointments[0].id, 0, AttendanceStatusEnum.ExcusedLate);
        await commands.ChangeAttendanceMinutesLate(membership, data.Appointments[1].id, 0, 5);
        await commands.UpdateAttendance(membership, data.Appointments[1].id, 0, AttendanceStatusEnum.Missing);

        var students = IoC.GetService<IRequestScopeFactory>().CreateStudentsPerformance(data.Course);
        // LoadStudents fills SortedStudents, which Assert.Single then requires to hold exactly the
        // one student.
        await students.LoadStudents(true);

        Assert.Equal(10, Assert.Single(students.SortedStudents!).MinutesExcusedLate);
    }

    // The row's status button offers the statuses; absent, excused and late with its minutes
    // are stored, and the row shows the state with glyphs its icon font has.
    [AvaloniaFact]
    public async Task TheStatusButtonSetsAbsentExcusedAndLateWithMinutesAndTheRowShowsThem()
    {
        var data = await MakeCourseWithLessons("Lesson status", students: 1, lessons: 1);
        var dataService = IoC.GetService<IDataService>();
        var row = OpenLesson(data.Course, data.Appointments[0]).Attendances.Attendances.Single();
        // icons[0] and icons[1] are the row's icon controls in visual tree order; the checks below
        // expect the status icon first and the homework icon second.
        var icons = NavigationHost.Children.Last().GetVisualDescendants().OfType<AttendanceView>().Single(view => view.DataContext == row)
            .GetVisualDescendants().OfType<ModifiedIconControl>().ToList();
        Attendance Stored() => dataService.GetAttendance(data.Course, data.Students[0], data.Appointments[0]);
        // The glyph is checked once before any change and once after, so both the default and the
        // changed status icon must exist in the font.
        Assert.True(InIconFont(icons[0]));

        row.EditAttendanceCommand.Execute(null);
        await WaitForDialog<EditAttendanceControl, EditAttendanceViewModel>();
        var dialog = DialogOf(row);
        foreach (var status in new[] { AttendanceStatusEnum.Missing, AttendanceStatusEnum.Excused, AttendanceStatusEnum.Late })
        {
            // Choosing a status in the dialog's list box stores it right away; each pass waits for
            // the store before choosing the next status.
            dialog.GetVisualDescendants().OfType<ListBox>().Single().SelectedItem = row.AttendanceStatiVMs.Single(item => item.Status == status);
            WaitUntil(() => Stored().attendancestatusFK == status.GetDBId());
        }
        var minutes = dialog.GetVisualDescendants().OfType<NumericUpDown>().Single();
        // The minutes field is waited on until it is effectively visible, and only then does the
        // test set its value.
        WaitUntil(() => minutes.IsEffectivelyVisible);
        minutes.Value = 7;
        WaitUntil(() => Stored() is { minutesLate: 7 } stored && stored.attendancestatusFK == AttendanceStatusEnum.Late.GetDBId());
        PressButton(dialog, Resources.Close);
        row.ToggleHomeworkMissingCommand.Execute(null);

        // This waits for the row to show the changed status icon, the homework-missing modifier on
        // the second icon, and the late text built from the 7 minutes.
        WaitUntil(() => icons[0] is { Icon: "\uE823", ModifierIcon: "?" } && icons[1] is { ShowModifier: true, ModifierIcon: "?" } && row.IsLateText == "7 min");
        Assert.True(InIconFont(icons[0]));
    }

    /// <summary>
    /// True only when a glyph typeface exists for the font family of the icon's first TextBlock and
    /// that typeface has a glyph for the icon's first character; otherwise the icon would not show
    /// as intended.
    /// </summary>
    private static bool InIconFont(ModifiedIconControl icon) =>
        FontManager.Current.TryGetGlyphTypeface(new Typeface(icon.GetVisualDescendants().OfType<TextBlock>().First().FontFamily), out var font)
        && font.TryGetGlyph((uint)icon.Icon![0], out _);

    [AvaloniaFact]
    public async Task TakingAttendanceOnADateWithoutALessonMakesAnAdHocLessonAndOpensIt()
    {
        // No lessons are made, so the course has no appointment on the date chosen in the dialog.
        var data = await MakeCourseWithLessons("Lesson ad hoc", lessons: 0);
        var dataService = IoC.GetService<IDataService>();
        var date = DateTime.Today.AddDays(10);

        // From the home page's agenda and its "Enter attendance" entry.
        IoC.GetService<INavigationService>().NavigateTo("Views.HomeView");
        WaitUntil(() => NavigationHost.Children.LastOrDefault() is HomeView);
        var agenda = IoC.GetService<AgendaViewModel>();
        agenda.AddMenuItems.Single(item => item.Text == DrateTo.TeacherStudio.Localization.Resources.EnterAttendance).Command.Execute(null);
        var dialog = await WaitForDialog<AddAttendanceDialogView, AddAttendanceDialogViewModel>();
        dialog.SelectedCourse = dialog.Courses.Single(course => course.Course.id == data.Course.id);
        dialog.SelectedDate = date;
        // With no lesson on that date, the dialog has no appointment to select, so pressing the
        // button has to create one.
        Assert.Null(dialog.SelectedAppointment);
        PressButton(DialogOf(dialog), Resources.EnterAttendanceShort);

        // The new lesson is created in the background; the wait comes first so that Single below
        // finds exactly one appointment on that date.
        WaitUntil(() => dataService.GetAppointments(data.Course).Any(appointment => appointment.firstDay.Date == date));
        var lessonAppointment = dataService.GetAppointments(data.Course).Single(appointment => appointment.firstDay.Date == date);
        var lesson = WaitForLesson(lessonAppointment);
        // The ad hoc lesson lists one attendance row for each of the course's three default
        // students.
        Assert.Equal(3, lesson.Attendances.Attendances.Count);
    }

    [AvaloniaFact]
    public async Task TheSeatingPlanEditedFromTheLessonKeepsItsSeatsAfterARestart()
    {
        var data = await MakeCourseWithLessons("Lesson seats");
        var dataService = IoC.GetService<IDataService>();
        var lesson = OpenLesson(data.Course, data.Appointments[0]);

        lesson.Attendances.EditSeatingPlanCommand.Execute(null);
        WaitUntil(() => NavigationHost.Children.LastOrDefault() is EditSeatingPlanView { DataContext: EditSeatingPlanViewModel { Students.Count: 3 } });
        var seatingPlan = (EditSeatingPlanViewModel)NavigationHost.Children.Last().DataContext!;
        // The tuple is (column, row), as the check of student 1 at column 0, row 3 shows below;
        // student 2 stays unseated.
        seatingPlan.Students.Single(s => s.Student.id == data.Students[0].id).Seat = new Tuple<int, int>(2, 1);
        seatingPlan.Students.Single(s => s.Student.id == data.Students[1].id).Seat = new Tuple<int, int>(0, 3);
        await seatingPlan.SaveCommand.ExecuteAsync(null);
        // The lesson shows the saved seats at once.
        WaitUntil(() => NavigationHost.Children.LastOrDefault() is LessonView lessonView
                        && lessonView.GetVisualDescendants().OfType<AttendancesView>().Single().GetLogicalDescendants().OfType<VerticalAttendanceSeatView>().Count() == 2);

        // Closing and reopening the connection makes LoadSeatingPlan read from storage, not from
        // anything kept in memory.
        await dataService.CloseConnection();
        await dataService.InitConnection((_, _) => Task.CompletedTask);

        // Only rows with a column count as seats, and those must be the two students placed above.
        var seats = dataService.LoadSeatingPlan(data.Course).Where(seat => seat.column.HasValue).ToList();
        Assert.Equal(2, seats.Count);
        var membership = dataService.GetCourseMembership(data.Course, data.Students[1]);
        Assert.Contains(seats, seat => seat.courseMembershipFK == membership.id && seat.column == 0 && seat.row == 3);
    }

    [AvaloniaFact]
    public async Task AStudentPushedOffASeatIsSavedWithoutASeat()
    {
        var data = await MakeCourseWithLessons("Pushed off", students: 2);
        var dataService = IoC.GetService<IDataService>();
        var lesson = OpenLesson(data.Course, data.Appointments[0]);
        lesson.Attendances.EditSeatingPlanCommand.Execute(null);
        WaitUntil(() => NavigationHost.Children.LastOrDefault() is EditSeatingPlanView { IsLoaded: true, DataContext: EditSeatingPlanViewModel { UnseatedStudents.Count: 2 } });
        var view = (EditSeatingPlanView)NavigationHost.Children.Last();
        var seatingPlan = (EditSeatingPlanViewModel)view.DataContext!;
        // The seat control in grid column 0 and row 0 is the one both students are put on.
        var seat = view.GetVisualDescendants().OfType<SeatControl>().First(control => Grid.GetColumn(control) == 0 && Grid.GetRow(control) == 0);

        // Both students are put on the same seat; the second pushes the first off it.
        foreach (var student in data.Students)
        {
            seatingPlan.SelectedUnseatedStudent = seatingPlan.UnseatedStudents.Single(unseated => unseated.Student.id == student.id);
            // SeatTapped is called directly with the selected unseated student, as a tap on the
            // seat would do; the event arguments are not used here, so null is passed.
            seat.SeatTapped(seat, null!);
        }
        // After the second student takes the seat, the first one is back in the unseated list and
        // is the only one there.
        Assert.Equal(data.Students[0].id, seatingPlan.UnseatedStudents.Single().Student.id);
        await seatingPlan.SaveCommand.ExecuteAsync(null);

        // Only the second student's seat is saved; the pushed-off first student has no seating row
        // at all.
        var saved = Assert.Single(dataService.LoadSeatingPlan(data.Course));
        Assert.Equal(dataService.GetCourseMembership(data.Course, data.Students[1]).id, saved.courseMembershipFK);
    }

    [AvaloniaFact]
    public async Task ALessonPlanShiftedForwardLandsOnTheNextLessonAndBackAgain()
    {
        var data = await MakeCourseWithLessons("Lesson plan");
        var dataService = IoC.GetService<IDataService>();
        var lesson = OpenLesson(data.Course, data.Appointments[0]);

        lesson.LessonPlanning.Topic = "Fractions";
        // Topic and Description are stored separately, so each one is waited for on its own
        // column.
        WaitUntil(() => dataService.GetAppointment(data.Appointments[0].id).descriptionShort == "Fractions");
        lesson.LessonPlanning.Description = "Halves and quarters";
        WaitUntil(() => dataService.GetAppointment(data.Appointments[0].id).descriptionLong == "Halves and quarters");

        // Postponing moves the plan from lesson 0 to lesson 1 and leaves lesson 0's topic empty,
        // as the next three asserts check.
        await lesson.LessonPlanning.PostponeLessonPlansCommand.ExecuteAsync(null);
        Assert.Equal("Fractions", dataService.GetAppointment(data.Appointments[1].id).descriptionShort);
        Assert.Equal("Halves and quarters", dataService.GetAppointment(data.Appointments[1].id).descriptionLong);
        Assert.True(string.IsNullOrEmpty(lesson.LessonPlanning.Topic));

        lesson.NextItemCommand.Execute(null);
        WaitUntil(() => lesson.LessonPlanning.Topic == "Fractions");
        // Preponing from lesson 1 moves the plan back to lesson 0 and empties lesson 1's topic.
        await lesson.LessonPlanning.PreponeLessonPlansCommand.ExecuteAsync(null);
        Assert.Equal("Fractions", dataService.GetAppointment(data.Appointments[0].id).descriptionShort);
        Assert.True(string.IsNullOrEmpty(dataService.GetAppointment(data.Appointments[1].id).descriptionShort));
    }

    [AvaloniaFact]
    public async Task LessonPreparationsAreAToDoListWhoseEntriesCanBeTicked()
    {
        var data = await MakeCourseWithLessons("Lesson preparations");
        var dataService = IoC.GetService<IDataService>();
        var lesson = OpenLesson(data.Course, data.Appointments[0]);
        Assert.True(lesson.Preparations.IsEmpty);

        // "+" opens the add dialog; the tab shows the list as soon as it is added.
        var adding = lesson.Preparations.AddCommand.ExecuteAsync(null);
        // The add command is started without awaiting it, because it only ends after the dialog is
        // closed; the task is awaited after Add is pressed.
        var add = await WaitForDialog<AddTodoListDialogView, AddPreparationListViewModel>();
        add.Todos = "Copy worksheets\nBring chalk";
        PressButton(DialogOf(add), Resources.Add);
        await TestApp.WaitFor(adding);
        WaitUntil(() => lesson.Preparations.HasItems);

        Assert.Equal(new[] { "Copy worksheets", "Bring chalk" }, lesson.Preparations.TodoList!.Items.Select(item => item.DisplayTitle));
        lesson.Preparations.TodoList.Items[0].IsChecked = true;
        // Ticking the first entry must mark a stored checklist entry of the lesson's to-do list as
        // completed.
        WaitUntil(() => dataService.GetChecklistEntries(dataService.GetTodoList(data.Appointments[0])).Any(entry => entry.completed));

        lesson.Preparations.Notes = "Room 12";
        // The notes are stored in the appointment's preparations column, not in the to-do list.
        WaitUntil(() => dataService.GetAppointment(data.Appointments[0].id).preparations == "Room 12");
    }
}
