/*
 * Exercises the student features end to end in a headless Avalonia window. Each test starts the
 * program, creates its own course and students through the command service, and drives a view
 * model command or dialog. It then polls the data service until the database shows the change.
 * Names carry a random tag from Unique so rows left by other tests in the shared database never
 * match. The helpers find the top page, locate content dialogs in the window hosting it, press
 * dialog buttons through automation peers, and queue paths for the test file picker.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Automation.Peers;
using Avalonia.Automation.Provider;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Platform.Storage;
using Avalonia.Threading;
using Avalonia.VisualTree;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.Services;
using DrateTo.TeacherStudio.ViewModels;
using SkiaSharp;
using TeacherStudio.Controls;
using TeacherStudio.Services;
using TeacherStudio.Views;
using TeacherStudio.Views.Controls;
using Xunit;

namespace TeacherStudio.Tests;

/// <summary>
/// Students: import, add, view, edit, photo, rename, contacts, remarks, remove, delete, search —
/// each through the view models and dialogs the program joins, checked in the database.
/// </summary>
public class StudentsTests
{
    /// <summary>
    /// Each access asks the IoC container, so these properties follow whatever instance the running
    /// program has registered.
    /// </summary>
    private static IDataService Data => IoC.GetService<IDataService>();
    private static ICommandService Commands => IoC.GetService<ICommandService>();
    private static IRequestScopeFactory Factory => IoC.GetService<IRequestScopeFactory>();
    private static MainViewModel Main => IoC.GetService<MainViewModel>();

    /// <summary>
    /// Imports a CSV with a header, three complete rows and one broken row. The preview must hold
    /// three students. After choosing the course, ticking select all and pressing the primary
    /// button, exactly three students are in the course and its home tile reads 3.
    /// </summary>
    [AvaloniaFact]
    public async Task ImportFromTheStudentsListAddsTheGoodRowsOfACsvToTheChosenCourse()
    {
        var window = await Start();
        var course = await Commands.AddCourse("Import 9a", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var tag = Unique();
        var csv = WriteFile("students.csv",
            $"firstname;lastname;id;birthday;gender;address;email;phone\r\n" +
            $"Ida;{tag}A;I-1;2012-03-14;f;Road 1;ida@example.com;0123\r\n" +
            $"Jon;{tag}B;I-2;;m;;;\r\n" +
            $"Broken row without the other fields\r\n" +
            $"Kim;{tag}C;I-3;;;;;\r\n");

        // The picker queues the CSV path for the import command's file dialog; disposing clears
        // the queue.
        using (new PickerWindow(csv))
        {
            Main.ImportCommand.Execute(null);
            var dialog = await OpenDialog<ImportStudentsSettingsViewModel>(window);
            var import = (ImportStudentsSettingsViewModel)dialog.DataContext!;
            Assert.IsType<ImportStudentsView>(dialog.ContentGrid.Children.Single());
            // Three of the four data rows: the row without the other fields is dropped.
            Assert.Equal(3, import.Students.Count);

            import.SelectedCourse = import.Courses.Single(c => c.Course.id == course.id);
            // The select-all box appears only after the course is chosen and the list renders, so
            // it is looked up again until it exists.
            CheckBox? SelectAll() => dialog.GetVisualDescendants().OfType<CheckBox>().SingleOrDefault(c => c.Name == "SelectAllButton");
            await Until(() => SelectAll() != null);
            SelectAll()!.IsChecked = true;
            Press(dialog, 0);
            await Until(() => Data.GetStudents(course).Count == 3);
            // Home's tile counts them at once.
            await Until(() => Main.Courses.SingleOrDefault(tile => tile.Course.id == course.id)?.Info == "3");
        }

        // The first row fills every column. It checks how the id, gender f, the ISO birthday and
        // the email, which becomes a mail contact, are mapped.
        var ida = Data.GetStudents(course).Single(s => s.firstName == "Ida");
        Assert.Equal("I-1", ida.studentId);
        Assert.Equal((int)Gender.Female, ida.gender);
        Assert.Equal(new DateTime(2012, 3, 14), ida.GetBirthday());
        Assert.Contains(Data.GetContacts(ida), c => c.contactType == "mail" && c.contactContent == "ida@example.com");
    }

    /// <summary>
    /// A CSV handed over as a start argument, whose one row matches an existing student, ends in a
    /// message dialog, and the course still holds a single student.
    /// </summary>
    [AvaloniaFact]
    public async Task ImportOfACsvHandedOverAtStartWhoseStudentsAllExistSaysSoAndAddsNothing()
    {
        var window = await Start();
        var course = await Commands.AddCourse("Import 9b", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var tag = Unique();
        await Commands.AddNewStudentToCourse("Lea", tag, course);
        var csv = WriteFile("again.csv", $"firstname,lastname\r\nLea,{tag}\r\n");

        App.InitialArgs = csv;
        App.HandleInitialArgs();
        // The message box is the content dialog without a DataContext, which sets it apart from
        // the view-model dialogs.
        var message = await OpenDialog<object>(window, d => d.DataContext == null);
        Assert.Contains(Resources.CSVImportStudentErrorNoNewStudentsFound, TextsOf(message));
        Press(message, 0);

        Assert.Single(Data.GetStudents(course));
    }

    /// <summary>
    /// Adds one student with the dialog's primary button. It then fills a second name and runs the
    /// edit command, which must both store that student and open its edit page. The secondary
    /// button closes the dialog.
    /// </summary>
    [AvaloniaFact]
    public async Task AddStudentDialogAddsToTheCourseAndEditAfterAddOpensTheNewStudent()
    {
        var window = await Start();
        var course = await Commands.AddCourse("Add 5c", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var tag = Unique();

        Main.AddStudentCommand.Execute(null);
        var dialog = await OpenDialog<AddStudentToCourseViewModel>(window);
        var add = (AddStudentToCourseViewModel)dialog.DataContext!;
        add.SelectedCourse = add.Courses.Single(c => c.Course.id == course.id);
        add.FirstName = "Mia";
        add.LastName = tag;
        Press(dialog, 0);
        await Until(() => Data.GetStudents(course).Any(s => s.lastName == tag));

        add.FirstName = "Noah";
        add.LastName = tag;
        add.EditCommand.Execute(null);
        await Until(() => TopPage()?.DataContext is EditStudentViewModel { FirstName: "Noah" });
        Assert.Contains(Data.GetStudents(course), s => s.firstName == "Noah" && s.lastName == tag);
        Press(dialog, 1);
        await Until(() => !dialog.IsAttachedToVisualTree());
    }

    /// <summary>
    /// Opened from a course, the dialog preselects that course, and the preselected entry is one of
    /// the dialog's own course items. Typing an existing name shows the duplicate warning.
    /// </summary>
    [AvaloniaFact]
    public async Task AddStudentDialogOfACourseStartsOnItAndWarnsOfADuplicateName()
    {
        var window = await Start();
        var course = await Commands.AddCourse("Add 5d", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var tag = Unique();
        await Commands.AddNewStudentToCourse("Mia", tag, course);

        Factory.CreateCourse(course).AddStudentCommand.Execute(null);
        var dialog = await OpenDialog<AddStudentToCourseViewModel>(window);
        var add = (AddStudentToCourseViewModel)dialog.DataContext!;
        Assert.Equal(course.id, add.SelectedCourse?.Course.id);
        Assert.Contains(add.SelectedCourse, add.Courses);

        (add.FirstName, add.LastName) = ("mia", tag);
        await Until(() => dialog.GetVisualDescendants().OfType<TextBlock>().Any(text => text.IsEffectivelyVisible && text.Text == Resources.ValidationErrorStudentWithNameExists));
        (add.FirstName, add.LastName) = ("", "");
        Press(dialog, 1);
        await Until(() => !dialog.IsAttachedToVisualTree());
    }

    /// <summary>
    /// Only the ticked student is added. The picker is filtered by first name and tag, and the
    /// target course must end with just that id.
    /// </summary>
    [AvaloniaFact]
    public async Task StudentsPickerAddsTheChosenExistingStudentsToTheCourse()
    {
        var window = await Start();
        var from = await Commands.AddCourse("Picker from", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var to = await Commands.AddCourse("Picker to", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var tag = Unique();
        var olga = await Commands.AddNewStudentToCourse("Olga", tag, from);
        await Commands.AddNewStudentToCourse("Paul", tag, from);

        Factory.CreateCourse(to).ShowImportStudentDialogCommand.Execute(null);
        var dialog = await OpenDialog<StudentsPickerViewModel>(window);
        Assert.IsType<StudentsPickerControl>(dialog.ContentGrid.Children.Single());
        var picker = (StudentsPickerViewModel)dialog.DataContext!;
        picker.QueryText = "olga " + tag;
        // The checkbox is matched through its row's StudentViewModel, because rows render
        // asynchronously after the query filters.
        CheckBox? Tick() => dialog.GetVisualDescendants().OfType<CheckBox>().SingleOrDefault(c => c.DataContext is StudentViewModel s && s.Student.id == olga.id);
        await Until(() => Tick() != null);
        Tick()!.IsChecked = true;
        Press(dialog, 0);

        await Until(() => Data.GetStudents(to).Any());
        Assert.Equal(new[] { olga.id }, Data.GetStudents(to).Select(s => s.id));
    }

    /// <summary>
    /// Shows a student from the main list. The student page must open with the course view model,
    /// and next must move to the other student in the course. The navigation bar's title and avatar
    /// initials must follow the student shown.
    /// </summary>
    [AvaloniaFact]
    public async Task TappingAStudentInTheListOpensTheStudentPageInItsCourseAndNextShowsTheNextOne()
    {
        await Start();
        var course = await Commands.AddCourse("View 6a", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var tag = Unique();
        // The pair sorts the same way by first name and by the Aa and Zz prefixes, so the student
        // after the first is expected to be the second.
        var student = await Commands.AddNewStudentToCourse("Aaron", "Aa" + tag, course);
        var next = await Commands.AddNewStudentToCourse("Zed", "Zz" + tag, course);

        await Main.LoadStudents(true);
        await Until(() => Main.Students.Any(s => s.Student.id == student.id));
        Main.Students.Single(s => s.Student.id == student.id).ShowCommand.Execute(null);

        await Until(() => TopPage() is StudentView { DataContext: StudentInCourseViewModel });
        var shown = (StudentInCourseViewModel)TopPage()!.DataContext!;
        Assert.Equal(student.id, shown.Student.id);
        Assert.Equal(course.id, shown.Course.Course.id);

        // Next is executed only after the page has loaded.
        await Until(() => TopPage()!.IsLoaded);
        shown.ShowNextStudentCommand.Execute(null);
        await Until(() => TopPage()!.DataContext is StudentInCourseViewModel shownNext && shownNext.Student.id == next.id);
        // The bar's title and avatar follow the student shown.
        var nextShown = (StudentInCourseViewModel)TopPage()!.DataContext!;
        var bar = TopLevel.GetTopLevel(TopPage())!.GetVisualDescendants().OfType<NavigationBar>().Single();
        await Until(() => bar.GetVisualDescendants().OfType<TextBlock>().Any(text => text.IsEffectivelyVisible && text.Text == nextShown.Title)
                          && bar.GetVisualDescendants().OfType<AvatarControl>().Single().Initials == nextShown.Initials);
    }

    /// <summary>
    /// Sets name, id, gender, birthday, address and remark, adds an email inline, saves, and checks
    /// each field in the database. Deleting the birthday and saving again must clear it.
    /// </summary>
    [AvaloniaFact]
    public async Task EditStudentPageSavesNameGenderBirthdayAddressAndANewEmail()
    {
        await Start();
        var course = await Commands.AddCourse("Edit 7a", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var student = await Commands.AddNewStudentToCourse("Rita", Unique(), course);
        await Commands.UpdateStudentRemark(student.id, "quiet");

        var edit = await OpenEditPage(student);
        Assert.Equal("quiet", edit.Remark);
        edit.Remark = "asks a lot";
        edit.FirstName = "Rosa";
        edit.Id = "E-7";
        edit.SetFemaleCommand.Execute(null);
        edit.Birthday = new DateTime(2011, 5, 6);
        edit.Address = "Lane 5";
        edit.AddEmailInlineCommand.Execute(null);
        edit.Contacts.Last().ContactContent = "rosa@example.com";
        edit.SaveCommand.Execute(null);

        // Waits for the contact to appear before reading the other stored fields.
        await Until(() => Data.GetContacts(Data.GetStudent(student.id)).Any());
        var saved = Data.GetStudent(student.id);
        // Comparing one tuple shows every mismatching field in a single failure message.
        Assert.Equal(("Rosa", "E-7", (int)Gender.Female, "Lane 5", "asks a lot"), (saved.firstName, saved.studentId, saved.gender, saved.address, saved.remark));
        Assert.Equal(new DateTime(2011, 5, 6), saved.GetBirthday());
        Assert.Equal("rosa@example.com", Data.GetContacts(saved).Single(c => c.contactType == "mail").contactContent);

        edit.DeleteBirthdayCommand.Execute(null);
        edit.SaveCommand.Execute(null);
        await Until(() => Data.GetStudentsFromDb().Single(s => s.id == student.id).GetBirthday() == null);
    }

    /// <summary>
    /// Adds an email and a phone, then changes both, then deletes both, saving after each step.
    /// Each time it compares the stored contacts as sorted type:content strings.
    /// </summary>
    [AvaloniaFact]
    public async Task EditStudentPageAddsChangesAndDeletesAnEmailAndAPhone()
    {
        await Start();
        var course = await Commands.AddCourse("Edit 7b", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var student = await Commands.AddNewStudentToCourse("Rolf", Unique(), course);
        // Sorting makes the comparison independent of the order in which the data service returns
        // contacts.
        string[] Stored() => Data.GetContacts(Data.GetStudent(student.id)).Select(c => $"{c.contactType}:{c.contactContent}").OrderBy(c => c).ToArray();

        var edit = await OpenEditPage(student);
        edit.AddEmailInlineCommand.Execute(null);
        edit.Contacts.Last().ContactContent = "rolf@example.com";
        edit.AddPhoneInlineCommand.Execute(null);
        edit.Contacts.Last().ContactContent = "0123";
        edit.SaveCommand.Execute(null);
        await Until(() => Stored().SequenceEqual(new[] { "mail:rolf@example.com", "phone:0123" }));

        // Index 0 is the email and 1 the phone, the order in which they were added.
        edit.Contacts[0].ContactContent = "rolf@school.example";
        edit.Contacts[1].ContactContent = "0456";
        edit.SaveCommand.Execute(null);
        await Until(() => Stored().SequenceEqual(new[] { "mail:rolf@school.example", "phone:0456" }));

        // A copy is iterated, so the loop is not disturbed if a delete command removes its entry
        // from Contacts.
        foreach (var contact in edit.Contacts.ToList())
            contact.DeleteCommand.Execute(null);
        edit.SaveCommand.Execute(null);
        await Until(() => Stored().Length == 0);
    }

    /// <summary>
    /// A 600 by 400 PNG picked on the edit page is saved 140 pixels high with its aspect ratio
    /// kept: 600 × 140 / 400 = 210 wide. Deleting the photo and saving empties the picture column.
    /// </summary>
    [AvaloniaFact]
    public async Task PhotoChosenOnTheEditPageIsStoredAsA140PixelThumbnailAndCanBeDeleted()
    {
        await Start();
        var course = await Commands.AddCourse("Photo 8a", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var student = await Commands.AddNewStudentToCourse("Sam", Unique(), course);
        // A single-colour image is enough, since only the stored size is checked.
        var png = WritePng(600, 400);

        var edit = await OpenEditPage(student);
        using (new PickerWindow(png))
        {
            edit.ChoosePhoto.Execute(null);
            await Until(() => edit.HasImage && !edit.IsLoadingImage);
        }
        edit.SaveCommand.Execute(null);
        await Until(() => !string.IsNullOrEmpty(Data.GetStudentsFromDb().Single(s => s.id == student.id).picture));

        // The picture column holds Base64 image data, decoded here with SkiaSharp to read its
        // size.
        using (var stored = SKBitmap.Decode(Convert.FromBase64String(Data.GetStudentsFromDb().Single(s => s.id == student.id).picture)))
        {
            Assert.Equal((210, 140), (stored.Width, stored.Height));
        }

        edit.DeletePhotoCommand.Execute(null);
        edit.SaveCommand.Execute(null);
        await Until(() => string.IsNullOrEmpty(Data.GetStudentsFromDb().Single(s => s.id == student.id).picture));
    }

    /// <summary>
    /// A cancelled picker and a text file named like a JPEG both leave the page without a picture,
    /// and the unsaved name change is kept.
    /// </summary>
    [AvaloniaFact]
    public async Task ChoosingNoPhotoOrAnUnreadableFileLeavesThePictureAndTheEditsAsTheyWere()
    {
        await Start();
        var course = await Commands.AddCourse("Photo 8b", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var student = await Commands.AddNewStudentToCourse("Tom", Unique(), course);

        var edit = await OpenEditPage(student);
        edit.FirstName = "Tim";
        // The picker is cancelled, then hands over a text file named like a picture.
        foreach (var picker in new[] { new PickerWindow(), new PickerWindow(WriteFile("notes.jpg", "not a picture")) })
        {
            using (picker)
            {
                edit.ChoosePhoto.Execute(null);
                // CanExecute shows the command has finished; the empty queue shows the queued
                // file, if any, was taken.
                await Until(() => edit.ChoosePhoto.CanExecute(null) && TestStorageProvider.PickedPaths.Count == 0);
            }
        }
        Assert.False(edit.HasImage);
        Assert.Equal("Tim", edit.FirstName);
    }

    /// <summary>
    /// The avatar's change-name command opens the name dialog; its primary button stores the new
    /// first name.
    /// </summary>
    [AvaloniaFact]
    public async Task RenameDialogOfTheAvatarRenamesTheStudent()
    {
        var window = await Start();
        var course = await Commands.AddCourse("Rename 4a", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var student = await Commands.AddNewStudentToCourse("Uma", Unique(), course);

        Factory.CreateStudentAvatar(student).ChangeNameCommand.Execute(null);
        var dialog = await OpenDialog<EditStudentNameViewModel>(window);
        Assert.IsType<EditStudentNameView>(dialog.ContentGrid.Children.Single());
        ((EditStudentNameViewModel)dialog.DataContext!).FirstName = "Ulla";
        Press(dialog, 0);

        await Until(() => Data.GetStudentsFromDb().Single(s => s.id == student.id).firstName == "Ulla");
    }

    /// <summary>
    /// Adds an email named after the first contact preset, edits its address, then deletes it with
    /// the edit dialog's secondary button.
    /// </summary>
    [AvaloniaFact]
    public async Task ContactDialogsAddChangeAndDeleteAnEmail()
    {
        var window = await Start();
        var course = await Commands.AddCourse("Contacts 3a", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var student = await Commands.AddNewStudentToCourse("Vera", Unique(), course);
        var contactInfo = Factory.StudentDetailContactInfo(student);

        contactInfo.AddEmailCommand.Execute(null);
        var add = await OpenDialog<AddEmailContactInfoViewModel>(window);
        Assert.IsType<AddContactInfoView>(add.ContentGrid.Children.Single());
        var addEmail = (AddEmailContactInfoViewModel)add.DataContext!;
        addEmail.Name = IoC.GetService<ContactPresetsViewModel>().Items[0];
        addEmail.Content = "vera@example.com";
        Press(add, 0);
        await Until(() => contactInfo.Contacts.OfType<EmailContactInfoViewModel>().Any());

        contactInfo.Contacts.OfType<EmailContactInfoViewModel>().Single().EditContactInfoCommand.Execute(null);
        var edit = await OpenDialog<EditEmailContactInfoViewModel>(window);
        Assert.IsType<EditContactInfoView>(edit.ContentGrid.Children.Single());
        ((EditEmailContactInfoViewModel)edit.DataContext!).Content = "vera@school.example";
        Press(edit, 0);
        await Until(() => Data.GetContacts(student).Any(c => c.contactContent == "vera@school.example"));

        contactInfo.Contacts.OfType<EmailContactInfoViewModel>().Single().EditContactInfoCommand.Execute(null);
        // In the edit dialog the secondary button removes the contact.
        Press(await OpenDialog<EditEmailContactInfoViewModel>(window), 1);
        await Until(() => !Data.GetContacts(student).Any());
    }

    /// <summary>
    /// Running the email contact opens a mailto link. With PATH pointed at the temp folder, the
    /// no-email-client message appears instead and is cancelled.
    /// </summary>
    [AvaloniaFact]
    public async Task EmailContactOpensTheMailProgramOrSaysThatThereIsNone()
    {
        var window = await Start();
        var course = await Commands.AddCourse("Mail 4b", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var student = await Commands.AddNewStudentToCourse("Omar", Unique(), course);
        await Commands.AddEmail(student.id, "Home", "omar@example.com");
        var email = Factory.StudentDetailContactInfo(student).Contacts.OfType<EmailContactInfoViewModel>().Single();

        using (var opener = new DesktopOpener(Path.Combine(Path.GetTempPath(), "TeacherStudio.Tests", Unique())))
        {
            email.ExecuteContactInfoCommand.Execute(null);
            // Opened is awaited for the mailto scheme, and the opened text must contain the
            // contact's address.
            Assert.Contains("mailto:omar@example.com", await opener.Opened("mailto:"));
        }

        var path = Environment.GetEnvironmentVariable("PATH");
        // PATH is process-wide, so the old value is restored in finally even if the wait fails.
        Environment.SetEnvironmentVariable("PATH", Path.GetTempPath());
        try
        {
            email.ExecuteContactInfoCommand.Execute(null);
            await Until(() => window.GetVisualDescendants().OfType<TextBlock>().Any(text => text.Text == Resources.NoEmailClientInstalled));
            IoC.GetService<IMessageBoxService>().Cancel();
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", path);
        }
    }

    /// <summary>
    /// A remark typed on the course's student page is stored on the course membership. One typed on
    /// the page without a course is stored on the student. The membership remark stays as it was.
    /// </summary>
    [AvaloniaFact]
    public async Task RemarksOnTheStudentPageAreStoredForTheStudentAndForTheCourse()
    {
        await Start();
        var course = await Commands.AddCourse("Remarks 2a", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var student = await Commands.AddNewStudentToCourse("Walt", Unique(), course);

        // Tab 1 is selected so the remarks view is shown and WriteRemark can find it.
        WriteRemark(await OpenStudentPage(student, course, 1), "Sits in front");
        await Until(() => Data.GetCourseMembership(course, Data.GetStudent(student.id))?.remark == "Sits in front");

        WriteRemark(await OpenStudentPage(student, null, 1), "Reads a lot");
        await Until(() => Data.GetStudentsFromDb().Single(s => s.id == student.id).remark == "Reads a lot");
        Assert.Equal("Sits in front", Data.GetCourseMembership(course, Data.GetStudent(student.id)).remark);
    }

    /// <summary>
    /// Builds a course with one student and one lesson and marks homework as missing for that
    /// attendance. It then opens the lesson from the first button in the lessons view on tab 2.
    /// </summary>
    [AvaloniaFact]
    public async Task ALessonOpensFromTheLessonsTabOfTheStudentInACourse()
    {
        var lessons = await LessonTests.MakeCourseWithLessons("Lessons 2b", students: 1, lessons: 1);
        var (course, student, lesson) = (lessons.Course, lessons.Students[0], lessons.Appointments[0]);
        var attendance = Data.GetAttendances(course, student).Single();
        await Commands.ChangeHomeworkMissing(Data.GetCourseMembership(course, student).id, lesson.id, attendance.id, true);

        var page = await OpenStudentPage(student, course, 2);
        Button? Line() => page.GetVisualDescendants().OfType<LessonsView>().SingleOrDefault()?.GetVisualDescendants().OfType<Button>().FirstOrDefault();
        await Until(() => Line() != null);
        Line()!.Command!.Execute(null);

        LessonTests.WaitForLesson(lesson);
    }

    /// <summary>
    /// The remove command ends the course membership, while the student row itself remains.
    /// </summary>
    [AvaloniaFact]
    public async Task RemoveFromCourseEndsTheMembershipButKeepsTheStudent()
    {
        await Start();
        var course = await Commands.AddCourse("Remove 1a", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var student = await Commands.AddNewStudentToCourse("Xena", Unique(), course);

        Factory.CreateStudentInCourse(student.id, course.id).RemoveStudentCommand.Execute(null);

        await Until(() => !Data.GetStudents(course).Any());
        Assert.NotNull(Data.GetStudent(student.id));
    }

    /// <summary>
    /// Selects one of two students and confirms the delete message. The other must remain in the
    /// course, and the deleted one must be gone from the list for an empty query too.
    /// </summary>
    [AvaloniaFact]
    public async Task DeleteSelectedStudentsAsksAndDeletesOnlyTheChosenOnes()
    {
        var window = await Start();
        var course = await Commands.AddCourse("Delete 1b", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var tag = Unique();
        var yara = await Commands.AddNewStudentToCourse("Yara", tag, course);
        var zoe = await Commands.AddNewStudentToCourse("Zoe", tag, course);

        await Main.LoadStudents(true);
        await Until(() => Main.Students.Any(s => s.Student.id == yara.id));
        foreach (var student in Main.Students)
            student.IsSelected = student.Student.id == yara.id;
        Main.DeleteSelectedStudentsCommand.Execute(null);
        var confirm = await OpenDialog<object>(window, d => d.DataContext == null);
        Press(confirm, 0);

        await Until(() => Data.GetStudents(course).Count == 1);
        Assert.Equal(zoe.id, Data.GetStudents(course).Single().id);
        Assert.DoesNotContain(Data.GetStudents(""), s => s.id == yara.id);
    }

    /// <summary>
    /// Both students match the tag search. With the active-course filter only the one still in the
    /// course remains. Both filters are reset at the end because the main view model is shared.
    /// </summary>
    [AvaloniaFact]
    public async Task StudentsListFiltersByNameOrIdAndByMembershipOfAnActiveCourse()
    {
        await Start();
        var course = await Commands.AddCourse("Search 10a", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var tag = Unique();
        var inCourse = await Commands.AddNewStudentToCourse("Abe", tag, course);
        var left = await Commands.AddNewStudentToCourse("Bea", tag, course);
        await Commands.LeaveCourse(course.id, left.id);

        await Main.LoadStudents(true);
        await Until(() => Main.Students.Any(s => s.Student.id == left.id));
        // The tag starts with an uppercase T, so the lowercase query shows that search ignores
        // case.
        Main.StudentQueryTextBox = tag.ToLowerInvariant();
        // Both sides are sorted, so the order of VisibleStudents does not matter.
        Assert.Equal(new[] { inCourse.id, left.id }.OrderBy(i => i), Main.VisibleStudents.Select(s => s.Student.id).OrderBy(i => i));

        Main.SearchFilterForActiveStudents = true;
        Assert.Equal(new[] { inCourse.id }, Main.VisibleStudents.Select(s => s.Student.id));
        Main.SearchFilterForActiveStudents = false;
        Main.StudentQueryTextBox = string.Empty;
    }

    #region Helpers

    /// <summary>
    /// Starts the program once (TestApp closes the update history the first start shows).
    /// </summary>
    private static async Task<Window> Start()
    {
        return await TestApp.StartAsync();
    }

    /// <summary>
    /// T plus the first eight hex digits of a new GUID, for example T3f9a0c1e: short enough for
    /// names, yet unlikely to repeat between tests.
    /// </summary>
    private static string Unique() => "T" + Guid.NewGuid().ToString("N")[..8];

    private static string WriteFile(string name, string text)
    {
        // A unique prefix in the shared TeacherStudio.Tests temp folder keeps tests from reading
        // each other's files; the folder is created on first use.
        var path = Path.Combine(Path.GetTempPath(), "TeacherStudio.Tests", Unique() + "-" + name);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, text);
        return path;
    }

    /// <summary>
    /// Fills a bitmap of the given size with one colour and encodes it as PNG at quality 100.
    /// WriteFile first creates the empty file only to get a unique path.
    /// </summary>
    private static string WritePng(int width, int height)
    {
        using var bitmap = new SKBitmap(width, height);
        bitmap.Erase(SKColors.CornflowerBlue);
        using var data = SKImage.FromBitmap(bitmap).Encode(SKEncodedImageFormat.Png, 100);
        var path = WriteFile("photo.png", string.Empty);
        File.WriteAllBytes(path, data.ToArray());
        return path;
    }

    /// <summary>
    /// The last child of the navigation host is the page on top. The result is null when the
    /// service is not the Avalonia one or has no host yet.
    /// </summary>
    private static Control? TopPage() =>
        (IoC.GetService<INavigationService>() as AvaloniaNavigationService)?.NavigationHost?.Children.LastOrDefault();

    /// <summary>Opens the student page (in the course, when one is given) on the given tab.</summary>
    private static async Task<StudentView> OpenStudentPage(Student student, Course? course, int tab)
    {
        IoC.GetService<INavigationService>().NavigateToStudent(course, student);
        // Matches the student and a loaded page, and checks that the view model kind fits: a
        // course gives StudentInCourseViewModel, none gives a StudentViewModel of another kind.
        await Until(() => TopPage() is StudentView { IsLoaded: true, DataContext: StudentViewModel shown } && shown.Student.id == student.id
                          && (shown is StudentInCourseViewModel) == (course != null));
        var page = (StudentView)TopPage()!;
        page.GetVisualDescendants().OfType<TabControl>().First().SelectedIndex = tab;
        // Runs queued dispatcher jobs so the selected tab's content exists before the caller looks
        // for it.
        Dispatcher.UIThread.RunJobs();
        return page;
    }

    /// <summary>Types the remark into the page's Remarks tab and leaves the box.</summary>
    private static void WriteRemark(StudentView page, string remark)
    {
        var box = page.GetVisualDescendants().OfType<RemarksView>().Single().GetVisualDescendants().OfType<TextBox>().Single();
        box.Text = remark;
        // Raises LostFocus as leaving the box would; the tests then wait for the remark to reach
        // the database.
        box.RaiseEvent(new Avalonia.Interactivity.RoutedEventArgs(Avalonia.Input.InputElement.LostFocusEvent));
    }

    /// <summary>Opens the student's edit page with the Edit button of the student page's contact tab.</summary>
    private static async Task<EditStudentViewModel> OpenEditPage(Student student)
    {
        // Tab 3 holds the contact info view that carries the edit button.
        var page = await OpenStudentPage(student, null, 3);
        Button? Edit() => page.GetVisualDescendants().OfType<ContactInfoView>().SingleOrDefault()?.GetVisualDescendants().OfType<IconButton>()
            .FirstOrDefault(button => button.Command == ((StudentViewModel)page.DataContext!).EditCommand);
        await Until(() => Edit() != null);
        // The button's own command: a dialog another test leaves open would disable the page.
        Edit()!.Command!.Execute(null);
        await Until(() => TopPage() is EditStudentView { DataContext: EditStudentViewModel edit } && edit.Student.id == student.id);
        var edit = (EditStudentViewModel)TopPage()!.DataContext!;
        // The edit page loads the photo asynchronously, so the caller gets the view model only
        // after IsLoadingImage is false.
        await Until(() => !edit.IsLoadingImage);
        return edit;
    }

    private static async Task<AvaloniaContentDialog> OpenDialog<T>(Window window, Func<AvaloniaContentDialog, bool>? match = null)
    {
        // Without a match, the dialog must have a DataContext of type T. LastOrDefault takes the
        // most recently added dialog when several are open.
        match ??= dialog => dialog.DataContext is T;
        AvaloniaContentDialog? Find() => Dialogs(window).LastOrDefault(match);
        await Until(() => Find() != null);
        return Find()!;
    }

    /// <summary>
    /// Dialogs show in the window whose MainView was loaded last, the one that also hosts the pages.
    /// </summary>
    private static IEnumerable<AvaloniaContentDialog> Dialogs(Window window) =>
        (TopLevel.GetTopLevel(TopPage()) ?? window).GetVisualDescendants().OfType<AvaloniaContentDialog>();

    private static IEnumerable<string> TextsOf(Control control) =>
        control.GetVisualDescendants().OfType<TextBlock>().Select(t => t.Text ?? string.Empty);

    /// <summary>Clicks the dialog's primary (0), secondary (1) or third (2) button as a user does.</summary>
    private static void Press(AvaloniaContentDialog dialog, int button)
    {
        // The dialog's child grid holds the button panel as its fourth child (index 3). The
        // panel's buttons in order are primary, secondary and third.
        var buttons = ((Panel)((Grid)dialog.Child!).Children[3]).Children.OfType<Button>().ToList();
        // Queued dispatcher work runs first, so the dialog is up to date when the button is
        // invoked.
        Dispatcher.UIThread.RunJobs();
        Click(buttons[button]);
    }

    /// <summary>
    /// Invoking through the automation peer runs the button's click handling, including its
    /// command, as a user click does.
    /// </summary>
    private static void Click(Button button) => ((IInvokeProvider)ControlAutomationPeer.CreatePeerForElement(button)).Invoke();

    private static Task Until(Func<bool> condition) => TestApp.WaitUntil(condition);

    /// <summary>The file picker hands over the given files one by one (none: the user cancels).</summary>
    private sealed class PickerWindow : IDisposable
    {
        /// <summary>
        /// Clears leftover paths first, so each picker hands out exactly the given files in order.
        /// </summary>
        public PickerWindow(params string[] files)
        {
            TestStorageProvider.PickedPaths.Clear();
            foreach (var file in files)
                TestStorageProvider.PickedPaths.Enqueue(file);
        }

        /// <summary>
        /// Clearing on dispose keeps unused paths from reaching a later picker.
        /// </summary>
        public void Dispose() => TestStorageProvider.PickedPaths.Clear();
    }

    #endregion
}
