/*
 * Drives the checklists page and the reusable-remarks settings tab through the headless main
 * window. UiSteps locates the current window, opens pages with MainViewModel commands, finds
 * dialogs by the content they show, and presses their accent button through its automation peer.
 * The test classes seed courses, students, lessons and checklists with ICommandService calls, act
 * through view models and dialogs, and check the stored rows through IDataService or a direct
 * SQLite read. Titles carry a random six-character GUID suffix, so rows from other tests never
 * match. Tests that leave the checklists page open end with Settled, so its reload finishes before
 * the next step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Automation.Peers;
using Avalonia.Automation.Provider;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.LogicalTree;
using Avalonia.Threading;
using Avalonia.VisualTree;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using TeacherStudio.Controls;
using TeacherStudio.Services;
using TeacherStudio.Views;
using TeacherStudio.Views.Controls;
using Xunit;

namespace TeacherStudio.Tests;

/// <summary>
/// Steps in the window the checklist and settings tests share: open a pane page, find a control,
/// press a dialog's primary button.
/// </summary>
internal static class UiSteps
{
    /// <summary>
    /// The window the program works in now: the last one whose splash view loaded (another test
    /// may show a second MainWindow), once its database is open and its MainView shows.
    /// </summary>
    public static async Task<TopLevel> Window()
    {
        await TestApp.StartAsync();
        TopLevel window = null;
        // The assignment inside the lambda re-reads the TopLevel on every poll, so the window
        // returned is the one that showed a MainView when the wait ended.
        await WaitUntil(() => (window = ((AvaloniaTopLevelService)IoC.GetService<IAvaloniaTopLevelService>()).TopLevel)
            .GetVisualDescendants().OfType<MainView>().Any());
        return window;
    }

    public static async Task<T> OpenFromPane<T>(Func<MainViewModel, System.Windows.Input.ICommand> command) where T : Control
    {
        var window = await Window();
        // Snapshots the pages already shown, so one left open by an earlier test is not mistaken
        // for the new one.
        var before = window.GetVisualDescendants().OfType<T>().ToList();
        command(IoC.GetService<MainViewModel>()).Execute(null);
        T page = null;
        // Among pages absent from the snapshot, the last in visual order is taken.
        await WaitUntil(() => (page = window.GetVisualDescendants().OfType<T>().LastOrDefault(item => !before.Contains(item))) != null);
        return page;
    }

    public static T Find<T>(Visual root) where T : class
    {
        // Returns null when there is no match; the class constraint also allows interface types.
        return root.GetVisualDescendants().OfType<T>().LastOrDefault();
    }

    /// <summary>
    /// Opens "Preferences" from the pane and shows the tab that holds the given view.
    /// </summary>
    public static async Task<T> OpenSettingsTab<T>() where T : Control
    {
        var settings = await OpenFromPane<SettingsView>(main => main.PreferencesCommand);
        // Only the first TabControl in the logical tree is searched.
        var tabs = settings.GetLogicalDescendants().OfType<TabControl>().First();
        // Single throws unless exactly one tab holds a view of type T.
        var tab = tabs.Items.OfType<TabItem>().Single(item => item.Content is T);
        tabs.SelectedItem = tab;
        // Waits for IsLoaded so callers can read the view's DataContext and visuals at once.
        await WaitUntil(() => ((T)tab.Content).IsLoaded);
        return (T)tab.Content;
    }

    /// <summary>
    /// The topmost open dialog of the window, once it shows the given content (and is not the
    /// ones shown before).
    /// </summary>
    public static async Task<AvaloniaContentDialog> Dialog<TContent>(params AvaloniaContentDialog[] shownBefore) where TContent : Control
    {
        var window = await Window();
        AvaloniaContentDialog dialog = null;
        await WaitUntil(() =>
        {
            // Forces a layout pass, so a dialog that has just opened has visuals to search.
            window.UpdateLayout();
            dialog = Find<AvaloniaContentDialog>(window);
            // Dialogs the caller passes in are skipped, so a dialog that has already been answered
            // is not returned again while it is still found.
            if (shownBefore.Contains(dialog)) return false;
            var content = dialog == null ? null : Find<TContent>(dialog);
            // A UserControl counts only once a Panel shows among its visuals; other content, such
            // as a TextBox or TextBlock, counts as soon as it is found.
            return content != null && (content is not UserControl || content.GetVisualDescendants().OfType<Panel>().Any());
        });
        return dialog;
    }

    /// <summary>The dialogs open now, bottom first.</summary>
    public static AvaloniaContentDialog[] OpenDialogs()
    {
        return ((AvaloniaTopLevelService)IoC.GetService<IAvaloniaTopLevelService>()).TopLevel
            .GetVisualDescendants().OfType<AvaloniaContentDialog>().ToArray();
    }

    /// <summary>The text boxes a view declares, without those inside other controls' templates.</summary>
    public static List<TextBox> TextBoxes(Visual root)
    {
        // Text boxes that form part of another control's template have a TemplatedParent, so only
        // those declared directly by the view remain, in visual order.
        return root.GetVisualDescendants().OfType<TextBox>().Where(box => box.TemplatedParent == null).ToList();
    }

    public static void Click(Button button)
    {
        // Goes through the button's automation peer and its IInvokeProvider.
        ControlAutomationPeer.CreatePeerForElement(button).GetProvider<IInvokeProvider>().Invoke();
    }

    public static async Task ClickPrimary(AvaloniaContentDialog dialog)
    {
        var button = dialog.GetVisualDescendants().OfType<Button>().First(item => item.Classes.Contains("accent"));
        // The wait keeps Invoke from being called while the button is still disabled.
        await WaitUntil(() => button.IsEffectivelyEnabled);
        Click(button);
    }

    public static Task WaitUntil(Func<bool> condition) => TestApp.WaitUntil(condition);
}

public class ChecklistsTests
{
    private static async Task<Course> CourseWithStudents(string title)
    {
        // Window() makes sure the app has started and shows a MainView before the data is seeded.
        await UiSteps.Window();
        var commands = IoC.GetService<ICommandService>();
        // Every course from this helper has exactly two students, Ada and Alan.
        var course = await commands.AddCourse(title, "#FF1E90FF", GradingSystemEnum.Germany1To6);
        await commands.AddNewStudentToCourse("Ada", "Lovelace", course);
        await commands.AddNewStudentToCourse("Alan", "Turing", course);
        return course;
    }

    /// <summary>
    /// Lets the page's posted reload run to its end, so none of its queries outlives the step
    /// (a closed database connection under a running query ends the process).
    /// </summary>
    private static Task Settled(ChecklistsView view)
    {
        // RunJobs runs jobs already posted to the UI thread, so a queued reload has started before
        // IsLoading is polled; without it the wait could pass before the reload begins.
        Dispatcher.UIThread.RunJobs();
        return UiSteps.WaitUntil(() => !view.Checklists.IsLoading);
    }

    private static ChecklistItemGroup Group(ChecklistsSettingsViewModel checklists, string title)
    {
        // Returns null while Checklists is still null or no group has the title.
        return checklists.Checklists?.FirstOrDefault(group => group.List.Title == title);
    }

    [AvaloniaFact]
    public async Task StudentChecklistIsAddedTickedEditedAndRemovedOnTheChecklistsPage()
    {
        var course = await CourseWithStudents("Checklist course " + Guid.NewGuid().ToString("N")[..6]);
        var dataService = IoC.GetService<IDataService>();
        var view = await UiSteps.OpenFromPane<ChecklistsView>(main => main.ChecklistsCommand);
        var checklists = view.Checklists;

        checklists.AddChecklistCommand.Execute(null);
        var dialog = await UiSteps.Dialog<AddChecklistDialogView>();
        // Find returns the last ComboBox in the dialog, used here to pick the course.
        var courseBox = UiSteps.Find<ComboBox>(dialog);
        courseBox.SelectedItem = courseBox.Items.OfType<CourseViewModelBase>().Single(item => item.Title == course.title);
        // The first declared text box holds the checklist title.
        UiSteps.TextBoxes(dialog)[0].Text = "Signed test";
        await UiSteps.ClickPrimary(dialog);

        ChecklistItemGroup group = null;
        await UiSteps.WaitUntil(() => (group = Group(view.Checklists, "Signed test")) != null);
        // Student names are sorted because the order of the entries is not part of the check.
        Assert.Equal(new[] { "Ada", "Alan" }, group.Cast<ChecklistItemViewModel>().Select(item => item.Student.Student.firstName).OrderBy(name => name));

        // Tick and annotate Ada's entry; both are in the database file.
        var ada = group.Cast<ChecklistItemViewModel>().Single(item => item.Student.Student.firstName == "Ada");
        ada.CheckCommand.Execute(null);
        ada.Remark = "brought it on Monday";
        // Waiting for CompleteCount orders the steps, so the tick is stored before the file is
        // opened.
        await UiSteps.WaitUntil(() => group.List.CompleteCount == 1);
        // A separate SQLite connection on DBPath reads the stored row directly, and the using
        // block disposes it.
        using (var file = new SQLite.SQLiteConnection(dataService.DBPath))
        {
            var entry = file.Get<ChecklistEntry>(ada.ChecklistEntry.id);
            Assert.True(entry.completed);
            Assert.Equal("brought it on Monday", entry.remark);
        }

        // Edit the title through the list's menu.
        var list = (ChecklistViewModel)group.List;
        list.EditCommand.Execute(null);
        var editDialog = await UiSteps.Dialog<EditChecklistView>();
        UiSteps.TextBoxes(editDialog)[0].Text = "Signed test (edited)";
        await UiSteps.ClickPrimary(editDialog);
        // Single also checks that the edit did not add a second checklist.
        await UiSteps.WaitUntil(() => dataService.GetChecklists(course, "checklist").Single().title == "Signed test (edited)");

        // Remove it.
        await list.DeleteCommand.ExecuteAsync(null);
        // The delete command is awaited, so the data service is checked immediately.
        Assert.Empty(dataService.GetChecklists(course, "checklist"));
        await Settled(view);
    }

    [AvaloniaFact]
    public async Task TodoListOfNoCourseIsAddedAndShownWithTheTodoTemplate()
    {
        var view = await UiSteps.OpenFromPane<ChecklistsView>(main => main.ChecklistsCommand);
        var title = "Todos " + Guid.NewGuid().ToString("N")[..6];

        view.Checklists.AddTodoListCommand.Execute(null);
        var dialog = await UiSteps.Dialog<AddTodoListDialogView>();
        var boxes = UiSteps.TextBoxes(dialog);
        // The first text box takes the title and the last takes the items, one per line.
        boxes.First().Text = title;
        boxes.Last().Text = "copy worksheets\nbook the room";
        // Index 0 of the combo box is the "no course" entry.
        UiSteps.Find<ComboBox>(dialog).SelectedIndex = 0; // "no course"
        await UiSteps.ClickPrimary(dialog);

        ChecklistItemGroup group = null;
        await UiSteps.WaitUntil(() => (group = Group(view.Checklists, title)) != null);
        Assert.Null(((TodoListViewModel)group.List).Checklist.courseFK);
        // Each line becomes one item, in the order typed.
        Assert.Equal(new[] { "copy worksheets", "book the room" }, group.Cast<TodoListItemViewModel>().Select(item => item.Text));

        // The to-do shows in its own template, not in the student entry's.
        Border todoBorder = null;
        await UiSteps.WaitUntil(() =>
        {
            // The page reloads its lists after the dialog; open the list as it shows now.
            var expander = view.GetVisualDescendants().OfType<Expander>().LastOrDefault(item => (item.DataContext as ChecklistItemGroup)?.List.Title == title);
            // Until the reloaded list shows, the wait keeps polling.
            if (expander == null) return false;
            expander.IsExpanded = true;
            todoBorder = expander.GetVisualDescendants().OfType<Border>().FirstOrDefault(border => border.DataContext is TodoListItemViewModel && border.Child is Grid);
            return todoBorder != null;
        });
        Assert.Contains(todoBorder.GetVisualDescendants().OfType<TextBlock>(), text => text.Text == "copy worksheets");
        await Settled(view);
    }

    [AvaloniaFact]
    public async Task MissingStudentTickedInTheAttendanceListIsExcusedWhenThePageCloses()
    {
        var course = await CourseWithStudents("Attendance course " + Guid.NewGuid().ToString("N")[..6]);
        var commands = IoC.GetService<ICommandService>();
        var dataService = IoC.GetService<IDataService>();
        // Adds one lesson today from 08:00 to 09:00 that does not repeat, so Single below holds.
        await commands.AddLessons(course.id, "R1", DateTime.Today, DateTime.Today, TimeSpan.FromHours(8), TimeSpan.FromHours(9), AppointmentRuleRepetitionEnum.Once, false);
        var lesson = dataService.GetAppointments(course).Single();
        var membership = dataService.GetCourseMemberships(course).First();
        // Only the first student is marked Missing, which is why the attendance group below has a
        // single entry.
        var attendance = await commands.UpdateAttendance(membership.id, lesson.id, 0, AttendanceStatusEnum.Missing);

        var view = await UiSteps.OpenFromPane<ChecklistsView>(main => main.ChecklistsCommand);
        ChecklistItemGroup group = null;
        // The attendance group is matched by its lesson's id, not by title.
        await UiSteps.WaitUntil(() => (group = view.Checklists.Checklists?.FirstOrDefault(item => item.List is AttendanceListViewModel list && list.Appointment.id == lesson.id)) != null);
        var entry = (AttendanceListItemViewModel)group.Single();
        // The entry's subtitle shows the title of its current status.
        Assert.Equal(AttendanceStatusEnum.Missing.GetTitle(), entry.DisplaySubTitle);

        entry.CheckCommand.Execute(null);
        // Leaving the page with HomeCommand comes after the tick; the status is then awaited to
        // turn Excused.
        IoC.GetService<MainViewModel>().HomeCommand.Execute(null);
        await UiSteps.WaitUntil(() => dataService.GetAttendance(attendance.id).attendancestatusFK.GetAttendanceStatus() == AttendanceStatusEnum.Excused);
    }

    [AvaloniaFact]
    public async Task TimeFilterAndHideDoneDecideWhatTheListShows()
    {
        var course = await CourseWithStudents("Filter course " + Guid.NewGuid().ToString("N")[..6]);
        var commands = IoC.GetService<ICommandService>();
        // The list is dated 30 days back, inside the 90-day filter but outside the 7-day one.
        await commands.AddChecklist(course.id, "Old list", DateTime.Today.AddDays(-30));
        var view = await UiSteps.OpenFromPane<ChecklistsView>(main => main.ChecklistsCommand);
        var checklists = view.Checklists;
        await UiSteps.WaitUntil(() => checklists.Checklists != null);

        checklists.SelectedCourse = checklists.Courses.Single(item => item.Title == course.title);
        checklists.SelectedTimeFilter = checklists.TimeFilters.Single(filter => filter.TimeSpan == TimeSpan.FromDays(7));
        // Waiting for the load to finish keeps the null check from passing on an unfinished
        // reload.
        await UiSteps.WaitUntil(() => !checklists.IsLoading);
        Assert.Null(Group(checklists, "Old list"));

        checklists.SelectedTimeFilter = checklists.TimeFilters.Single(filter => filter.TimeSpan == TimeSpan.FromDays(90));
        ChecklistItemGroup group = null;
        await UiSteps.WaitUntil(() => (group = Group(checklists, "Old list")) != null);

        // group[0] and group[1] are the two students' entries; only the first is ticked.
        var item = (ChecklistItemViewModel)group[0];
        item.CheckCommand.Execute(null);
        checklists.HideDoneEntries = true;
        // The finally block resets HideDoneEntries to false whether or not the assertions pass.
        try
        {
            Assert.False(item.Visible);
            Assert.True(((ChecklistItemViewModel)group[1]).Visible);
        }
        finally
        {
            checklists.HideDoneEntries = false;
        }
        await Settled(view);
    }

    [AvaloniaFact]
    public async Task TickedEntryShowsDoneAndTheNoChecklistsHintShowsOnlyWithoutLists()
    {
        var course = await CourseWithStudents("Tick course " + Guid.NewGuid().ToString("N")[..6]);
        // A course without checklists, used at the end to make the hint show.
        var empty = await IoC.GetService<ICommandService>().AddCourse("Empty course " + Guid.NewGuid().ToString("N")[..6], "#FF1E90FF", GradingSystemEnum.Germany1To6);
        await IoC.GetService<ICommandService>().AddChecklist(course.id, "Tick list", DateTime.Today);
        var view = await UiSteps.OpenFromPane<ChecklistsView>(main => main.ChecklistsCommand);
        Expander expander = null;
        await UiSteps.WaitUntil(() => (expander = view.GetVisualDescendants().OfType<Expander>().LastOrDefault(item => (item.DataContext as ChecklistItemGroup)?.List.Title == "Tick list")) != null);
        // The hint is found by its localized text, and Single requires exactly one such TextBlock.
        var hint = view.GetVisualDescendants().OfType<TextBlock>().Single(text => text.Text == DrateTo.TeacherStudio.Localization.Resources.HintBoxNoChecklistsText);
        // The hint stays hidden while "Tick list" is shown.
        Assert.False(hint.IsVisible);

        expander.IsExpanded = true;
        var entry = (ChecklistItemViewModel)((ChecklistItemGroup)expander.DataContext)[0];
        TextBlock mark = null;
        // The done mark is the last TextBlock in the entry's Grid named ChecklistItemGrid.
        await UiSteps.WaitUntil(() => (mark = expander.GetVisualDescendants().OfType<Grid>().FirstOrDefault(grid => grid.DataContext == entry && grid.Name == "ChecklistItemGrid")?.Children.OfType<TextBlock>().Last()) != null);
        var open = mark.Text;
        // Ticking changes the mark, and ticking again restores the original text.
        entry.CheckCommand.Execute(null);
        Assert.NotEqual(open, mark.Text);
        entry.CheckCommand.Execute(null);
        Assert.Equal(open, mark.Text);
        // A non-empty mark makes sure the comparisons above tested real text.
        Assert.NotEmpty(open);

        // Choosing the course without lists leaves the page empty, so the hint must appear.
        view.Checklists.SelectedCourse = view.Checklists.Courses.Single(item => item.Title == empty.title);
        await UiSteps.WaitUntil(() => hint.IsVisible);
        await Settled(view);
    }
}

public class ReusableRemarksTests
{
    [AvaloniaFact]
    public async Task RemarkIsAddedRenamedGivenAnIconHiddenAndDeletedInTheRemarksTab()
    {
        // The view model is the DataContext of the remarks tab.
        var remarks = (EditReusableRemarksViewModel)(await UiSteps.OpenSettingsTab<ReusableRemarksView>()).DataContext;
        var dataService = IoC.GetService<IDataService>();
        var attendances = IoC.GetService<IAttendancesDataService>();
        var title = "Forgot homework " + Guid.NewGuid().ToString("N")[..6];

        remarks.AddRemarkCommand.Execute(null);
        // The add dialog is recognised by a TextBox in its content.
        var dialog = await UiSteps.Dialog<TextBox>();
        UiSteps.TextBoxes(dialog)[0].Text = title;
        await UiSteps.ClickPrimary(dialog);
        StudentDetailRemarkStatusViewModel remark = null;
        await UiSteps.WaitUntil(() => (remark = remarks.Remarks.FirstOrDefault(item => item.Title == title)) != null);
        // A lesson's attendance (LessonDetailTableViewModel reloads the list) offers it.
        attendances.InvalidateVisibleRemarkStatuus();
        Assert.Contains(attendances.GetVisibleRemarkStatuus(), status => status.id == remark.RemarkStatus.id);

        remark.RenameRemarkCommand.Execute(null);
        // The earlier dialog is passed in, so it is not returned in place of the rename dialog.
        dialog = await UiSteps.Dialog<TextBox>(dialog);
        UiSteps.TextBoxes(dialog)[0].Text = title + " (renamed)";
        await UiSteps.ClickPrimary(dialog);
        await UiSteps.WaitUntil(() => remark.Title == title + " (renamed)");

        // An icon different from the current one makes the change visible in the stored row.
        var icon = remark.Icons.First(item => item.Id != remark.RemarkStatus.icon);
        remark.SelectedIcon = icon;
        remark.ShowInAttendance = false;
        // The wait ends only when both the icon and the hidden flag are stored.
        await UiSteps.WaitUntil(() => dataService.GetRemarkStatuus().Any(status => status.id == remark.RemarkStatus.id && status.icon == icon.Id && !status.showInAttendance));
        Assert.Equal(title + " (renamed)", dataService.GetRemarkStatuus().Single(status => status.id == remark.RemarkStatus.id).title);
        attendances.InvalidateVisibleRemarkStatuus();
        Assert.DoesNotContain(attendances.GetVisibleRemarkStatuus(), status => status.id == remark.RemarkStatus.id);

        remark.DeleteRemarkCommand.Execute(null);
        // The delete confirmation is recognised by its TextBlock content.
        dialog = await UiSteps.Dialog<TextBlock>(dialog);
        await UiSteps.ClickPrimary(dialog);
        await UiSteps.WaitUntil(() => !remarks.Remarks.Contains(remark));
        // The remark has gone from the view model's list and also from the database.
        Assert.DoesNotContain(dataService.GetRemarkStatuus(), status => status.id == remark.RemarkStatus.id);
    }
}
