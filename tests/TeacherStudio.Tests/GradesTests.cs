/*
 * Drives grading through view models and the headless Avalonia UI, and checks both the stored
 * records in IDataService and the text the shown controls display. MakeGradedCourse builds each
 * fixture from three students, two lessons and the two weighted categories under the final score.
 * Saving and view updates complete asynchronously, so tests poll with WaitUntil on the database or
 * on visual text before asserting. Dialogs are found with WaitForDialog or by comparing
 * UiSteps.OpenDialogs snapshots taken before a command, and are dismissed through the content
 * dialog service. Tests that change the shared settings service restore the earlier values in a
 * finally block.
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
using Avalonia.VisualTree;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using Xunit;
using static TeacherStudio.Tests.LessonTests;
using Resources = DrateTo.TeacherStudio.Localization.Resources;

namespace TeacherStudio.Tests;

/// <summary>
/// Grades: each test makes its own course with students, lessons and a grading tree
/// (final score -> Written work (weight 2), Speaking (weight 1), beside the default categories a new course has) through the grading tree's view models.
/// </summary>
public class GradesTests
{
    /// <summary>
    /// Bundles the course data with the editable tree and the two category nodes a test adds, so
    /// each test reaches them without searching the tree again.
    /// </summary>
    record GradedCourse(Lessons Data, GradingTreeViewModel Tree, GradingCategoryViewModel Written, GradingCategoryViewModel Oral)
    {
        public Course Course => Data.Course;
    }

    /// <summary>
    /// Each access resolves the service again from IoC rather than holding one instance.
    /// </summary>
    static IRequestScopeFactory Factory => IoC.GetService<IRequestScopeFactory>();
    static IDataService DataService => IoC.GetService<IDataService>();

    static async Task<GradedCourse> MakeGradedCourse(string title)
    {
        // Three students and two lessons; tests index Students[0..2] and use Appointments[0] as
        // the lesson.
        var data = await MakeCourseWithLessons(title, students: 3, lessons: 2);
        var tree = Factory.CreateGradingTreeEdit(data.Course, false, GradingMode.Tree, null, null);
        // Categories[0] is the final score node: other tests cast it to EditFinalScoreViewModel
        // and add categories beneath it.
        var root = tree.Categories[0];
        // C# evaluates arguments left to right, so "Written work" is created before "Speaking".
        // The test that expects these two titles as the last pair of the root's children relies on
        // this order.
        return new GradedCourse(data, tree, await AddCategory(tree, root, "Written work", 2), await AddCategory(tree, root, "Speaking", 1));
    }

    /// <summary>The "Add category" entry of a node's menu in the grading tree, confirmed in its dialog.</summary>
    static async Task<GradingCategoryViewModel> AddCategory(GradingTreeViewModel tree, GradingCategoryViewModel parent, string title, int weight)
    {
        // Single throws when the menu lacks the entry. One test asserts that a category holding
        // grades has no such entry, so this helper only works on nodes that still accept
        // sub-categories.
        parent.MenuItems.Single(item => item.Text == Resources.AddGradingCategory).Command.Execute(null);
        var add = await WaitForDialog<TeacherStudio.Controls.CreateGradingCriteriaControl, AddChildGradingCategoryViewModel>();
        add.Title = title;
        add.Weight = weight;
        add.ConfirmCommand.Execute(null);
        // The dialog is dismissed through the dialog service after the confirm command has run.
        IoC.GetService<DrateTo.ServiceInterfaces.IContentDialogService>().Cancel(false);
        // The tree gains the node only after the save completes. Single below throws if two nodes
        // share a title, so titles must be unique within one course.
        WaitUntil(() => tree.Categories.Any(category => category.Title == title));
        return tree.Categories.Single(category => category.Title == title);
    }

    /// <summary>The "Add grade" entry of a category's menu, confirmed.</summary>
    static GradingCriteria AddGrade(GradingTreeViewModel tree, GradingCategoryViewModel category, string title, int weight = 1)
    {
        // Grades are added through the category's own AddGrade view model, with no dialog
        // involved.
        var add = category.AddGrade;
        add.Title = title;
        add.Weight = weight;
        add.ConfirmCommand.Execute(null);
        WaitUntil(() => tree.Categories.Any(node => node.Title == title));
        // Returns the stored criteria behind the new node, which the caller compares against its
        // parent's id.
        return tree.Categories.Single(node => node.Title == title).GradingCriteria;
    }

    /// <summary>
    /// Picks the system's grade whose calculated value equals the given number, for example the
    /// grade worth 2 in Germany1To6. Single throws if none or several grades match, so only exact
    /// values of one grade can be passed.
    /// </summary>
    static int Grade(GradingSystemEnum system, double value) =>
        system.GetGrades().Single(grade => system.GetCalculatableValue(grade) == value);

    /// <summary>
    /// Looks up the course membership of the student at the given index, which the grade commands
    /// and records are keyed by.
    /// </summary>
    static CourseMembership Membership(GradedCourse course, int student) =>
        DataService.GetCourseMembership(course.Course, course.Data.Students[student]);

    /// <summary>The calculated final grade as the student's grade page shows it.</summary>
    static async Task<string> FinalGrade(GradedCourse course, int student)
    {
        // A new view model is created and loaded on each call, so settings changed between two
        // calls show up in the second result.
        var grades = Factory.CreateStudenInCourseGrades(course.Data.Students[student], course.Course);
        await grades.LoadAsync();
        return grades.Nodes.Single(node => node.IsFinalScore).DisplayGrade;
    }

    [AvaloniaFact]
    public async Task TheGradingTreeIsBuiltWeightedAndItsGradingSystemChangedThroughItsNodes()
    {
        var course = await MakeGradedCourse("Grading tree");
        // The test grade goes under Written work, so its parent key must be that category's id.
        var test = AddGrade(course.Tree, course.Written, "Test 1");
        var root = (EditGradingCategoryViewModel)course.Tree.Categories[0];

        Assert.Equal(course.Written.GradingCriteria.id, test.gradingcriteriaFK);
        // The root also holds the default categories of a new course, so only its last two
        // children are compared.
        Assert.Equal(new[] { "Written work", "Speaking" }, DataService.GetGradingCriterias(root.GradingCriteria).Select(c => c.title).TakeLast(2));
        // A category that holds grades takes no sub-categories; the final score takes no grades.
        Assert.DoesNotContain(course.Written.MenuItems, item => item.Text == Resources.AddGradingCategory);
        Assert.DoesNotContain(root.MenuItems, item => item.Text == Resources.AddGrade);

        // Changing the weight inline and confirming saves it; the wait polls the database for the
        // new value.
        var oral = (EditGradingCategoryViewModel)course.Oral;
        oral.Weight = 3;
        oral.ConfirmChangesCommand.Execute(null);
        WaitUntil(() => DataService.GetGradingCriteria(oral.GradingCriteria.id).weight == 3);

        // The edit dialog moves a category below another one.
        oral.MenuItems.Single(item => item.Text == Resources.Edit).Command.Execute(null);
        var edit = await WaitForDialog<TeacherStudio.Controls.EditGradingCriteriaControl, EditGradingCategoryViewModel>();
        // Choosing Written work as the new parent moves Speaking beneath it once confirmed.
        edit.SelectedParentCategory = edit.GradingCategories.Single(category => category.title == "Written work");
        edit.ConfirmChangesCommand.Execute(null);
        IoC.GetService<DrateTo.ServiceInterfaces.IContentDialogService>().Cancel(false);
        WaitUntil(() => DataService.GetGradingCriteria(oral.GradingCriteria.id).gradingcriteriaFK == course.Written.GradingCriteria.id);

        // A new grading system deletes every grade, so it is asked first; declined, nothing changes.
        await IoC.GetService<ICommandService>().ChangeGrade(test.id, -1, Membership(course, 0).id, -1, -1, Grade(GradingSystemEnum.Germany1To6, 2), null);
        // The same root node, viewed as the final score editor that carries the grading system
        // choice.
        var finalScore = (EditFinalScoreViewModel)root;
        finalScore.SelectedGradingSystem = GradingSystemEnum.Germany15Points;
        finalScore.ConfirmChangesCommand.Execute(null);
        // Declined: both the grading system and the grade entered above must still be there.
        await Answer(Resources.EditGradingSystemConfirmation, false);
        Assert.Equal(GradingSystemEnum.Germany1To6, DataService.GetGradingSystem(course.Course));
        Assert.NotNull(DataService.GetGradingRecord(test, Membership(course, 0))?.grade);
        // The same change is made again, this time confirmed, and the wait covers the save of the
        // new system.
        finalScore.SelectedGradingSystem = GradingSystemEnum.Germany15Points;
        finalScore.ConfirmChangesCommand.Execute(null);
        await Answer(Resources.EditGradingSystemConfirmation, true);
        WaitUntil(() => DataService.GetGradingSystem(course.Course) == GradingSystemEnum.Germany15Points);
    }

    /// <summary>Answers the question the program shows with its primary button or with Cancel.</summary>
    static async Task Answer(string question, bool yes)
    {
        // The main window from StartAsync is the root searched for the open content dialog.
        var window = await TestApp.StartAsync();
        // Takes the last content dialog found in the visual tree and waits until its description
        // is the expected question.
        WaitUntil(() => window.GetVisualDescendants().OfType<TeacherStudio.Views.Controls.AvaloniaContentDialog>().LastOrDefault()?.Description == question);
        var dialogs = IoC.GetService<DrateTo.ServiceInterfaces.IContentDialogService>();
        if (yes) dialogs.Confirm(); else dialogs.Cancel(false);
    }

    /// <summary>The course page as its tile opens it, with the given tab shown.</summary>
    static async Task<TeacherStudio.Views.CourseView> ShowCourse(GradedCourse course, int tab)
    {
        // Opens the page the way the course tile does, through the course view model's show
        // command.
        Factory.CreateCourse(course.Course).ShowCommand.Execute(null);
        // Another course page can still be on top, so the wait checks that the last navigation
        // child shows this course's id.
        WaitUntil(() => NavigationHost.Children.LastOrDefault() is TeacherStudio.Views.CourseView { DataContext: CourseViewModel shown } && shown.Course.id == course.Course.id);
        var page = (TeacherStudio.Views.CourseView)NavigationHost.Children.Last();
        // The tests use tab 1 for the students tab and tab 2 for the grading tree.
        await ShowTab(page, tab);
        return page;
    }

    static async Task ShowTab(TeacherStudio.Views.CourseView page, int tab)
    {
        TabControl? tabs = null;
        // The predicate assigns tabs as a side effect, so the first TabControl found is kept for
        // the steps below.
        await UiSteps.WaitUntil(() => (tabs = page.GetVisualDescendants().OfType<TabControl>().FirstOrDefault()) != null);
        tabs!.SelectedIndex = tab;
        // Selecting the index is not enough: the wait holds until the new tab's content is loaded
        // and has visual children, so later searches of the page find its controls.
        await UiSteps.WaitUntil(() => tabs.SelectedContent is Control { IsLoaded: true } content && content.GetVisualDescendants().Any());
    }

    [AvaloniaFact]
    public async Task TheShownGradingTreeShowsAWeightARenameAndAMoveAtOnce()
    {
        var course = await MakeGradedCourse("Shown tree");
        // The course page with its grading tree tab shown.
        var page = await ShowCourse(course, 2);
        // The view model is taken from the shown tree view, so edits go through what the page
        // displays rather than the fixture's own tree.
        var tree = (GradingTreeViewModel)page.GetVisualDescendants().OfType<TeacherStudio.Views.GradingTreeView>().Single().DataContext!;
        // Gathers every text of the shown rows whose node has the given title, letting checks
        // match the displayed text exactly.
        List<string?> Row(string title) => page.GetVisualDescendants().OfType<TeacherStudio.Views.GradingCategoryView>()
            .Where(row => row.DataContext is GradingCategoryViewModel node && node.Title == title).SelectMany(Texts).ToList();

        var oral = (EditGradingCategoryViewModel)tree.Categories.Single(node => node.Title == "Speaking");
        oral.Weight = 3;
        oral.ConfirmChangesCommand.Execute(null);
        // The row displays the weight as the Weight resource text followed by ": 3".
        WaitUntil(() => Row("Speaking").Contains(Resources.Weight + ": 3"));

        // Renamed and moved below "Written work", one level deeper.
        oral.MenuItems.Single(item => item.Text == Resources.Edit).Command.Execute(null);
        var edit = await WaitForDialog<TeacherStudio.Controls.EditGradingCriteriaControl, EditGradingCategoryViewModel>();
        edit.Title = "Talking";
        edit.SelectedParentCategory = edit.GradingCategories.Single(category => category.title == "Written work");
        edit.ConfirmChangesCommand.Execute(null);
        IoC.GetService<DrateTo.ServiceInterfaces.IContentDialogService>().Cancel(false);
        // The two leading spaces in the row text are how the deeper level shows; both the node
        // title and the row must have changed.
        WaitUntil(() => tree.Categories.Any(node => node.Title == "Talking") && Row("Talking").Contains("  Talking"));
    }

    [AvaloniaFact]
    public async Task AGradingKeyIsAddedEditedAndDeletedAndBadLimitsAreRefused()
    {
        var course = await MakeGradedCourse("Grading keys");
        var keys = Factory.CreateGradingKeys(course.Course);

        var add = Factory.CreateAddGradingKey(course.Course, DataService.GetGradingSystem(course.Course));
        add.Name = "Test key";
        // A maximum of zero points cannot be saved.
        add.MaximumPoints = 0;
        Assert.False(add.SavePointsKeyCommand.CanExecute(null));
        add.MaximumPoints = 30;
        // A grade's minimum one point above the better grade's minimum is refused; one point below
        // it, at 251, is accepted.
        add.PointGrades[2].Minimum = add.PointGrades[1].Minimum + 1;
        Assert.False(add.SavePointsKeyCommand.CanExecute(null));
        add.PointGrades[2].Minimum = add.PointGrades[1].Minimum - 1;
        Assert.True(add.SavePointsKeyCommand.CanExecute(null));
        add.SavePointsKeyCommand.Execute(null);
        WaitUntil(() => DataService.GetGradingKeys(course.Course).Any(key => key.name == "Test key"));

        // The key list is refreshed by hand before it is checked.
        keys.UpdateGradingKeys();
        Assert.Contains(keys.AllGradingKeys, k => k.DisplayName == "Test key");
        var key = DataService.GetGradingKeys(course.Course).Single(k => k.name == "Test key");
        var edit = Factory.CreateEditGradingKey(course.Course, key);
        edit.Name = "Renamed key";
        edit.SavePointsKeyCommand.Execute(null);
        WaitUntil(() => DataService.GetGradingKeys(course.Course).Any(k => k.name == "Renamed key"));

        // Deletion goes straight through the command service, without the keys view model.
        await IoC.GetService<ICommandService>().DeleteGradingKey(key.id);
        Assert.DoesNotContain(DataService.GetGradingKeys(course.Course), k => k.id == key.id);
    }

    [AvaloniaFact]
    public async Task GradingALessonAddsAGradeForAllStudentsToTheLessonsGradingTab()
    {
        var course = await MakeGradedCourse("Grade lesson");
        // The first lesson of the course is opened.
        var lesson = OpenLesson(course.Course, course.Data.Appointments[0]);
        // The lesson's grading tab is shown before the add command runs.
        ShowGradingTab();

        lesson.Grades.AddGradeCommand.Execute(null);
        var dialog = await WaitForDialog<TeacherStudio.Controls.AddGradeDialogControl, AddGradeDialogViewModel>();
        dialog.SelectedCategory = dialog.Categories.Single(category => category.Title == "Written work");
        dialog.Title = "Dictation";
        Assert.True(dialog.SaveCommand.CanExecute(null));
        dialog.SaveCommand.Execute(null);

        // With no students chosen, the new grade has a row for each of the three students.
        WaitUntil(() => lesson.Grades.SelectedGradingCriteria?.GradingCriteria.title == "Dictation" && lesson.Grades.Grades.Count == 3);
        // The category chosen in the dialog becomes the new grade's parent.
        Assert.Equal(course.Written.GradingCriteria.id, lesson.Grades.SelectedGradingCriteria!.GradingCriteria.gradingcriteriaFK);
    }

    [AvaloniaFact]
    public async Task AGradeAndItsRemarkAndPointsAreEnteredInTheLessonAndAGradeIsDeleted()
    {
        var course = await MakeGradedCourse("Enter grade");
        var system = DataService.GetGradingSystem(course.Course);
        var commands = IoC.GetService<ICommandService>();
        // A points key with a 20 point maximum; the percentage limits are read by the comment
        // further down.
        var key = await commands.AddGradingKey(course.Course.id, system.GetDBId(), "Points", "85;70;55;40;20;0", 20, false, GradingKeyType.Points);
        // Dictation has no key, while Quiz below uses the key with 20 points.
        await commands.AddNewGrade(course.Written.GradingCriteria.id, course.Data.Appointments[0].id, new List<int>(), course.Course.id, "Dictation", false);
        await commands.AddNewGrade(course.Oral.GradingCriteria.id, course.Data.Appointments[0].id, new List<int>(), course.Course.id, "Quiz", false, key.id, 20);
        var lesson = OpenLesson(course.Course, course.Data.Appointments[0]);
        WaitUntil(() => lesson.Grades.GradingCriterias.Count == 2 && lesson.Grades.Grades.Count == 3);

        lesson.Grades.SelectedGradingCriteria = lesson.Grades.GradingCriterias.Single(grade => grade.GradingCriteria.title == "Dictation");
        // The rows of the Dictation grade must not use the key before a grade is picked.
        WaitUntil(() => lesson.Grades.Grades.Count == 3 && !lesson.Grades.Grades[0].UseGradingKey);
        lesson.Grades.Grades.Single(grade => grade.Student.id == course.Data.Students[0].id).ShowCommand.Execute(null);
        // The row's show command opens the grade choice dialog for student 0.
        var first = await WaitForDialog<TeacherStudio.Controls.ChooseGradeControl, StudentInCourseAppointmentGradeViewModel>();
        first.EditRemark = "neat";
        // SetGrade is awaited before the dialog is closed and the record is read.
        await first.GradeMatrix.SetGrade(Grade(system, 2));
        IoC.GetService<DrateTo.ServiceInterfaces.IContentDialogService>().Cancel(false);
        var record = DataService.GetGradingRecord(first.GradingCriteria, Membership(course, 0));
        Assert.Equal(Grade(system, 2), record.grade);
        Assert.Equal("neat", record.remark);

        first.DeleteGradeCommand.Execute(null);
        // The null-conditional read passes whether the record loses its grade or is gone
        // altogether.
        WaitUntil(() => DataService.GetGradingRecord(first.GradingCriteria, Membership(course, 0))?.grade == null);

        lesson.Grades.SelectedGradingCriteria = lesson.Grades.GradingCriterias.Single(grade => grade.GradingCriteria.title == "Quiz");
        // Quiz rows use the key, so points are entered through the row's points view model.
        WaitUntil(() => lesson.Grades.Grades.Count == 3 && lesson.Grades.Grades[0].UseGradingKey);
        var second = lesson.Grades.Grades.Single(grade => grade.Student.id == course.Data.Students[1].id);
        var points = second.PointsViewModel;
        points.Points = 15;
        points.AcceptPointsCommand.Execute(null);
        WaitUntil(() => DataService.GetGradingRecord(second.GradingCriteria, Membership(course, 1))?.Points == 15);
        // 15 of 20 points are 75 %, above the 70 % limit of grade 2.
        Assert.Equal("2", await FinalGradeOf(course, 1, "Speaking"));
    }

    /// <summary>
    /// Like FinalGrade, but reads the node with the given title; Single throws if the title appears
    /// twice.
    /// </summary>
    static async Task<string> FinalGradeOf(GradedCourse course, int student, string node)
    {
        var grades = Factory.CreateStudenInCourseGrades(course.Data.Students[student], course.Course);
        await grades.LoadAsync();
        return grades.Nodes.Single(n => n.Title == node).DisplayGrade;
    }

    /// <summary>The lesson's grading tab, as the user opens it.</summary>
    static TeacherStudio.Views.GradesView ShowGradingTab()
    {
        // The lesson page is expected on top of the navigation host.
        var page = (TeacherStudio.Views.LessonView)NavigationHost.Children.Last();
        ((Control)page.Content!).FindControl<TabControl>("LessonTabControl")!.SelectedIndex = 1;
        WaitUntil(() => page.GetVisualDescendants().OfType<TeacherStudio.Views.GradesView>().Any(view => view.IsLoaded));
        // Only a loaded grades view is returned, since another one may be present but not loaded.
        return page.GetVisualDescendants().OfType<TeacherStudio.Views.GradesView>().Single(view => view.IsLoaded);
    }

    /// <summary>
    /// Keeps null texts, so callers match exact strings and cannot rely on the list's length.
    /// </summary>
    static List<string?> Texts(Visual view) => view.GetVisualDescendants().OfType<TextBlock>().Select(text => text.Text).ToList();

    /// <summary>The lesson's "Add" grade dialog and its view model.</summary>
    static async Task<(TeacherStudio.Views.Controls.AvaloniaContentDialog, AddGradeDialogViewModel)> OpenGradeDialog(CourseAppointmentViewModel lesson)
    {
        // The snapshot of open dialogs lets UiSteps.Dialog pick the one the command opens.
        var before = UiSteps.OpenDialogs();
        lesson.Grades.AddGradeCommand.Execute(null);
        var dialog = await UiSteps.Dialog<TeacherStudio.Controls.AddGradeDialogControl>(before);
        // The view model is the data context of the grade control inside the found dialog.
        return (dialog, (AddGradeDialogViewModel)UiSteps.Find<TeacherStudio.Controls.AddGradeDialogControl>(dialog)!.DataContext!);
    }

    /// <summary>"Change" beside the students to grade: ticks the offered students at the given places.</summary>
    static async Task ChooseStudents(AddGradeDialogViewModel grade, params int[] places)
    {
        // The same snapshot is taken so the student choice is told apart from the grade dialog
        // beneath it.
        var before = UiSteps.OpenDialogs();
        grade.ChooseStudentsCommand.Execute(null);
        var dialog = await UiSteps.Dialog<TeacherStudio.Controls.SelectStudentsToGradeControl>(before);
        // Boxes are counted in visual tree order, and places index into that list.
        var boxes = dialog.GetVisualDescendants().OfType<CheckBox>().ToList();
        foreach (int place in places) boxes[place].IsChecked = true;
        // The primary button confirms the choice and returns to the grade dialog.
        await UiSteps.ClickPrimary(dialog);
    }

    [AvaloniaFact]
    public async Task ChosenStudentsAreGradedAloneAndThePeopleButtonAndContinuingTheGradeAddOthers()
    {
        var course = await MakeGradedCourse("Chosen students");
        var lesson = OpenLesson(course.Course, course.Data.Appointments[0]);
        ShowGradingTab();
        var (dialog, grade) = await OpenGradeDialog(lesson);
        grade.SelectedCategory = grade.Categories.Single(category => category.Title == "Written work");
        grade.Title = "Dictation";
        // Only student 0 is chosen for the new grade.
        await ChooseStudents(grade, 0);
        // Opening the choice again and cancelling it keeps the student chosen before.
        var shown = UiSteps.OpenDialogs();
        grade.ChooseStudentsCommand.Execute(null);
        await UiSteps.Dialog<TeacherStudio.Controls.SelectStudentsToGradeControl>(shown);
        IoC.GetService<DrateTo.ServiceInterfaces.IContentDialogService>().Cancel();
        // The grade dialog must show its title box again before its primary button is clicked.
        await UiSteps.WaitUntil(() => grade.ShowTitleBox);
        await UiSteps.ClickPrimary(dialog);
        // Only the chosen student has a row.
        WaitUntil(() => lesson.Grades.SelectedGradingCriteria?.GradingCriteria.title == "Dictation" && lesson.Grades.Grades.Count == 1);
        var dictation = lesson.Grades.SelectedGradingCriteria!.GradingCriteria;
        // Student 1 was not chosen and so has no record yet.
        Assert.Null(DataService.GetGradingRecord(dictation, Membership(course, 1)));

        // The people button grades a further student, at the lesson's date.
        var before = UiSteps.OpenDialogs();
        lesson.Grades.SelectStudentsCommand.Execute(null);
        var people = await UiSteps.Dialog<TeacherStudio.Controls.SelectStudentsToGradeControl>(before);
        // The first offered box belongs to student 1, because student 0 is already graded; the
        // assertions below confirm this.
        people.GetVisualDescendants().OfType<CheckBox>().First().IsChecked = true;
        await UiSteps.ClickPrimary(people);
        WaitUntil(() => lesson.Grades.Grades.Count == 2);
        // The record added by the people button is dated on the lesson's first day.
        Assert.Equal(course.Data.Appointments[0].firstDay.Date, DataService.GetGradingRecord(dictation, Membership(course, 1))!.date);
        Assert.Null(DataService.GetGradingRecord(dictation, Membership(course, 2)));

        // Continuing the grade needs a chosen student; the third one is the one offered.
        var (next, more) = await OpenGradeDialog(lesson);
        more.ContinueGradeCommand.Execute(null);
        WaitUntil(() => more.SelectedGradeToContinue?.ContinueGradeAggregate.GradingCriteria.id == dictation.id);
        // Saving stays refused until a student is chosen for the continued grade.
        Assert.False(more.SaveCommand.CanExecute(null));
        await ChooseStudents(more, 0);
        await UiSteps.ClickPrimary(next);
        WaitUntil(() => DataService.GetGradingRecord(dictation, Membership(course, 2)) != null && lesson.Grades.Grades.Count == 3);
    }

    [AvaloniaFact]
    public async Task ALessonRowShowsItsGradeAndRemarkAndTheLessonAverageAtOnce()
    {
        var course = await MakeGradedCourse("Lesson row");
        // The grade is added through the command service, so the lesson opens with three rows.
        await IoC.GetService<ICommandService>().AddNewGrade(course.Written.GradingCriteria.id, course.Data.Appointments[0].id, new List<int>(), course.Course.id, "Dictation", false);
        var lesson = OpenLesson(course.Course, course.Data.Appointments[0]);
        var grades = ShowGradingTab();
        WaitUntil(() => lesson.Grades.Grades.Count == 3);
        var row = lesson.Grades.Grades.Single(grade => grade.Student.id == course.Data.Students[0].id);

        row.ShowCommand.Execute(null);
        var dialog = await UiSteps.Dialog<TeacherStudio.Controls.ChooseGradeControl>();
        // The first text box in the choice control takes the remark.
        UiSteps.Find<TeacherStudio.Controls.ChooseGradeControl>(dialog)!.GetVisualDescendants().OfType<TextBox>().First().Text = "neat";
        // The button whose choice is grade 2 is clicked, as a user would pick it.
        UiSteps.Click(dialog.GetVisualDescendants().OfType<Button>().First(button => button.DataContext is GradeToChooseViewModel choice
            && choice.Grade == Grade(GradingSystemEnum.Germany1To6, 2)));
        var rowView = grades.GetVisualDescendants().OfType<TeacherStudio.Controls.EditGradeView>().Single(view => view.DataContext == row);
        // The row's texts and the lesson average, starting with "Ø 2 (1)", must all update without
        // reopening the lesson.
        WaitUntil(() => Texts(rowView).Contains("2") && Texts(rowView).Contains("neat") && Texts(grades).Any(text => text?.StartsWith("Ø 2 (1)") == true));
    }

    [AvaloniaFact]
    public async Task ThePointsDialogHasACancelAndClosesOnItsTick()
    {
        var course = await MakeGradedCourse("Points dialog");
        var commands = IoC.GetService<ICommandService>();
        var key = await commands.AddGradingKey(course.Course.id, GradingSystemEnum.Germany1To6.GetDBId(), "Points", "85;70;55;40;20;0", 20, false, GradingKeyType.Points);
        await commands.AddNewGrade(course.Oral.GradingCriteria.id, course.Data.Appointments[0].id, new List<int>(), course.Course.id, "Quiz", false, key.id, 20);
        var lesson = OpenLesson(course.Course, course.Data.Appointments[0]);
        ShowGradingTab();
        WaitUntil(() => lesson.Grades.Grades.Count == 3 && lesson.Grades.Grades[0].UseGradingKey);

        var row = lesson.Grades.Grades[0];
        row.ShowCommand.Execute(null);
        var dialog = await UiSteps.Dialog<TeacherStudio.Controls.ChooseGradeControl>();
        // The dialog must offer a visible button labelled with the Cancel resource.
        Assert.Contains(dialog.GetVisualDescendants().OfType<Button>(), button => button.IsEffectivelyVisible && Equals(button.Content, Resources.Cancel));
        dialog.GetVisualDescendants().OfType<NumericUpDown>().Single(box => box.Name == "PointsNumberBox").Value = 15;
        // Clicking the tick stores the points and must also close the dialog.
        UiSteps.Click(dialog.GetVisualDescendants().OfType<Button>().Single(button => button.Name == "AcceptPointsChangeButton"));
        WaitUntil(() => !UiSteps.OpenDialogs().Contains(dialog));
        // The stored points are read through the row's own criteria and membership.
        Assert.Equal(15f, DataService.GetGradingRecord(row.GradingCriteria, row.CourseMembership)?.Points);
    }

    [AvaloniaFact]
    public async Task TheStudentsTabShowsAllGradesAndANewWeightAtOnce()
    {
        var course = await MakeGradedCourse("Students tab");
        var commands = IoC.GetService<ICommandService>();
        async Task<GradingCriteria> Give(GradingCategoryViewModel category, double value)
        {
            // Each call adds a weight 1 grade dated today under the category and grades student 0
            // with the given value.
            var criteria = await commands.AddNewGradeAtDate(category.GradingCriteria.id, "Grade " + value, course.Course.id, DateTime.Today, weight: 1);
            await commands.ChangeGrade(criteria.id, -1, Membership(course, 0).id, -1, -1, Grade(GradingSystemEnum.Germany1To6, value), null);
            return criteria;
        }
        var written = await Give(course.Written, 1);
        await Give(course.Oral, 5);
        var settings = IoC.GetService<ITeacherStudioSettingsService>();
        // The setting is shared, so its value is saved here and restored in finally even when an
        // assertion fails.
        bool showAll = settings.ShowAllGrades;
        try
        {
            // With ShowAllGrades off, single grade chips are hidden and only the results stay
            // visible.
            settings.ShowAllGrades = false;
            var page = await ShowCourse(course, 1);
            // Finds student 0's chip for the first criteria that matches the predicate, or null
            // while it is not shown.
            Control? Chip(Func<GradingCriteria, bool> criteria) => page.GetVisualDescendants().OfType<TeacherStudio.Views.StudentPerformanceGradeView>()
                .FirstOrDefault(chip => chip.DataContext is StudentPerformanceGradeViewModel grade && grade.CourseMembership!.id == Membership(course, 0).id && criteria(grade.GradingCriteria!));
            // Written work (weight 2) 1 and Speaking (weight 1) 5 give 2.33.
            WaitUntil(() => Chip(criteria => criteria.IsFinalScore()) is { } final && Texts(final).Contains("2"));
            // The single Written grade's chip exists but is hidden.
            Assert.False(Chip(criteria => criteria.id == written.id)!.IsVisible);

            // The page's only calculation check box shows all grades, and the hidden chip then
            // becomes visible.
            page.GetVisualDescendants().OfType<TeacherStudio.Controls.ChooseGradeCalculationControl>().Single().GetVisualDescendants().OfType<CheckBox>().Single().IsChecked = true;
            WaitUntil(() => Chip(criteria => criteria.id == written.id)?.IsVisible == true);

            // Speaking weighted 3 on the grading tree tab: (2 * 1 + 3 * 5) / 5 = 3.4.
            await ShowTab(page, 2);
            var tree = (GradingTreeViewModel)page.GetVisualDescendants().OfType<TeacherStudio.Views.GradingTreeView>().Single().DataContext!;
            var oral = (EditGradingCategoryViewModel)tree.Categories.Single(node => node.Title == "Speaking");
            oral.Weight = 3;
            oral.ConfirmChangesCommand.Execute(null);
            WaitUntil(() => DataService.GetGradingCriteria(oral.GradingCriteria.id).weight == 3);
            // Back on the students tab, the final chip must show the result of the new weight.
            await ShowTab(page, 1);
            WaitUntil(() => Chip(criteria => criteria.IsFinalScore()) is { } final && Texts(final).Contains("3"));
        }
        finally
        {
            settings.ShowAllGrades = showAll;
        }
    }

    [AvaloniaFact]
    public async Task ThePerformanceTableShowsGradeColumnsAndChangesAWeightFromItsHeader()
    {
        var course = await MakeGradedCourse("Performance table");
        // The performance table is taken from a newly created course view model.
        var performance = Factory.CreateCourse(course.Course).StudentsPerformance;
        // Loads the students before the rows and headers are read.
        await performance.LoadStudents(true);
        Assert.Equal(3, performance.SortedStudents!.Count);

        var writtenHeader = performance.HeaderItems.Single(header => header.GradingCriteria?.id == course.Written.GradingCriteria.id);
        // A course with categories takes new grades in its categories, not at a date from the table.
        Assert.False(writtenHeader.AddGradeCommand.CanExecute(null));

        // The header's weight command opens the weight dialog for that category.
        writtenHeader.EditGradeWeightCommand.Execute(null);
        var editWeight = await WaitForDialog<TeacherStudio.Controls.EditGradingCriteriaWeightControl, EditGradingCategoryViewModel>();
        editWeight.Weight = 4;
        editWeight.ConfirmChangesCommand.Execute(null);
        // The dialog is dismissed through the dialog service once the change is confirmed.
        IoC.GetService<DrateTo.ServiceInterfaces.IContentDialogService>().Cancel(false);
        WaitUntil(() => DataService.GetGradingCriteria(course.Written.GradingCriteria.id).weight == 4);
    }

    [AvaloniaFact]
    public async Task ACategoryGradeIsOverwrittenAndTheOverwriteRemovedFromTheStudentsGradesTab()
    {
        var course = await MakeGradedCourse("Overwrite");
        var system = DataService.GetGradingSystem(course.Course);
        var commands = IoC.GetService<ICommandService>();
        // A Quiz graded 4 under Speaking makes Speaking and the final score both 4, since Written
        // work has no grade.
        var oral = await commands.AddNewGradeAtDate(course.Oral.GradingCriteria.id, "Quiz", course.Course.id, DateTime.Today, weight: 1);
        await commands.ChangeGrade(oral.id, -1, Membership(course, 0).id, -1, -1, Grade(system, 4), null);

        // The Speaking row's menu on the Grades tab of the student's page in the course.
        IoC.GetService<INavigationService>().NavigateToStudent(course.Course, course.Data.Students[0]);
        // Finds the loaded grades tab of the student page on top of the navigation host, or null
        // before it is shown.
        TeacherStudio.Views.StudentGradesView? Tab() => NavigationHost.Children.LastOrDefault()?.GetVisualDescendants().OfType<TeacherStudio.Views.StudentGradesView>().FirstOrDefault(view => view.IsLoaded);
        // Reads the displayed grade of the one node matching the predicate.
        string Shown(Func<StudentInCourseGradeNodeViewModel, bool> node) => ((StudentInCourseGradesViewModel)Tab()!.DataContext!).Nodes.Single(node).DisplayGrade;
        bool Shows(string speaking, string final) => Shown(n => n.Title == "Speaking") == speaking && Shown(n => n.IsFinalScore) == final;
        System.Windows.Input.ICommand Entry(string entry)
        {
            TeacherStudio.Controls.IconButton? Speaking() => Tab()?.GetVisualDescendants().OfType<TeacherStudio.Controls.IconButton>().SingleOrDefault(b => (b.DataContext as StudentInCourseGradeNodeViewModel)?.Title == "Speaking");
            WaitUntil(() => Speaking() != null);
            var button = Speaking()!;
            // The flyout is shown before its items are read and is hidden again once the command
            // has been taken.
            button.Flyout!.ShowAt(button);
            var command = ((MenuFlyout)button.Flyout).Items.OfType<MenuItem>().Single(item => Equals(item.Header, entry)).Command!;
            button.Flyout.Hide();
            return command;
        }
        WaitUntil(() => Tab() != null && Shows("4", "4"));
        // Nothing is overwritten yet, so the removal entry cannot run.
        Assert.False(Entry(Resources.RemoveOverwrittenGrade).CanExecute(null));

        Entry(Resources.OverwriteGrade).Execute(null);
        var grade = await WaitForDialog<TeacherStudio.Controls.OverwriteGradeControl, GradeViewModel>();
        // The button is found by the display text of grade 1 in the course's system.
        var gradeButton = DialogOf(grade).GetVisualDescendants().OfType<Button>().Single(button => Equals(button.Content, system.GetDisplayValue(Grade(system, 1))));
        ((IInvokeProvider)new ButtonAutomationPeer(gradeButton)).Invoke();
        WaitUntil(() => Shows("1", "1"));
        // The overwrite is stored as a record on the Speaking category itself for the student's
        // membership.
        Assert.Equal(Grade(system, 1), DataService.GetGradingRecord(course.Oral.GradingCriteria, Membership(course, 0))?.grade);

        Entry(Resources.RemoveOverwrittenGrade).Execute(null);
        var remove = await WaitForDialog<TeacherStudio.Controls.RemoveOverwrittenGradeControl, RemoveOverwrittenGradeViewModel>();
        // The Remove button confirms the removal in its dialog.
        PressButton(DialogOf(remove), Resources.Remove);
        WaitUntil(() => Shows("4", "4"));
        // Once removed, the category record has no grade, and Speaking falls back to its Quiz
        // grade of 4.
        Assert.Null(DataService.GetGradingRecord(course.Oral.GradingCriteria, Membership(course, 0))?.grade);
    }

    [AvaloniaFact]
    public async Task TheFinalGradeIsTheWeightedResultForTheChosenCalculationAndRounding()
    {
        var course = await MakeGradedCourse("Calculation");
        var system = DataService.GetGradingSystem(course.Course);
        var settings = IoC.GetService<ITeacherStudioSettingsService>();
        var commands = IoC.GetService<ICommandService>();
        var membership = Membership(course, 0).id;
        async Task Give(GradingCategoryViewModel category, string title, double value)
        {
            var criteria = await commands.AddNewGradeAtDate(category.GradingCriteria.id, title, course.Course.id, DateTime.Today, weight: 1);
            await commands.ChangeGrade(criteria.id, -1, membership, -1, -1, Grade(system, value), null);
        }

        // Both settings are saved here and restored in finally.
        var behavior = settings.GradeCalculationBehavior;
        var favor = settings.FavorStudentsWhenRounding;
        try
        {
            settings.GradeCalculationBehavior = (int)GradeCalculationBehavior.Exact;
            settings.FavorStudentsWhenRounding = false;
            // Written: (2 + 3) / 2 = 2.5; Oral has no grade yet and counts for nothing.
            await Give(course.Written, "Test 1", 2);
            await Give(course.Written, "Test 2", 3);
            // Without favoring, 2.5 rounds to 3; favoring the student rounds it to the better
            // grade, 2, which here is the lower number.
            Assert.Equal("3", await FinalGrade(course, 0));
            settings.FavorStudentsWhenRounding = true;
            Assert.Equal("2", await FinalGrade(course, 0));

            // (2 * 2.5 + 1 * 5) / 3 = 3.33; equal weights would give 3.75.
            settings.FavorStudentsWhenRounding = false;
            await Give(course.Oral, "Quiz", 5);
            Assert.Equal("3", await FinalGrade(course, 0));

            // Rounding each category to a grade first: (2 * 3 + 5) / 3 = 3.67.
            settings.GradeCalculationBehavior = (int)GradeCalculationBehavior.RoundGrade;
            // Rounding first moves Written from 2.5 to 3 before the weighting.
            Assert.Equal("4", await FinalGrade(course, 0));
        }
        finally
        {
            settings.GradeCalculationBehavior = behavior;
            settings.FavorStudentsWhenRounding = favor;
        }
    }
}
