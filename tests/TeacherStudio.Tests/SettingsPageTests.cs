/*
 * Drives the settings, licensing and about pages of the running program in a headless Avalonia
 * session and checks the results in services, the settings file and the database. Each test opens
 * its page through UiSteps, changes a view model or works a control through its automation peer,
 * and then waits on a condition or task with UiSteps or TestApp. Settings, data and licence state
 * come from the shared IoC container and so carry over between tests. For that reason most tests
 * put back what they changed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Automation.Peers;
using Avalonia.Automation.Provider;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.LogicalTree;
using Avalonia.VisualTree;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Licensing;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.Services;
using DrateTo.TeacherStudio.ViewModels;
using Plugin.InAppBilling;
using TeacherStudio.Controls;
using TeacherStudio.Services;
using TeacherStudio.Views;
using Xunit;

namespace TeacherStudio.Tests;

public class SettingsPageTests
{
    /// <summary>
    /// Flips the last-name-first option and picks German. It then checks three things: the
    /// localised resources change at once, a restart is flagged, and a fresh settings service
    /// reading the stored file sees both values. The finally block restores English and the old
    /// option, and the last assertion proves the texts switched back.
    /// </summary>
    [AvaloniaFact]
    public async Task OptionsAreStoredAndTheLanguageSwitchesTheTexts()
    {
        var options = (OptionsSettingsViewModel)(await UiSteps.OpenSettingsTab<OptionsView>()).DataContext;
        // Kept so the test can write the opposite value and later restore it, whatever the stored
        // setting was.
        var lastNameFirst = options.ShowStudentsLastNameFirst;

        options.ShowStudentsLastNameFirst = !lastNameFirst;
        // Single throws if the language list has no entry, or more than one, for the code, which
        // fails the test instead of picking at random.
        options.SelectedLanguage = options.Languages.Single(language => language.TwoLetterLanguageIsoString == "de");
        try
        {
            // Resources already answer in German here, so the text switch works without a restart
            // even though RequiresRestart is raised.
            Assert.Equal("Checklisten", Resources.ChecklistsSettings);
            Assert.True(options.RequiresRestart);
            // The next start reads the settings file again.
            var reread = new TeacherStudioSettingsService(new AvaloniaSettingsService());
            Assert.Equal(!lastNameFirst, reread.ShowStudentsLastNameFirst);
            Assert.Equal("de", reread.Language);
        }
        finally
        {
            // English is chosen before the option is reset; the assertion after the block then
            // checks that the switch back reached the resources.
            options.SelectedLanguage = options.Languages.Single(language => language.TwoLetterLanguageIsoString == "en");
            options.ShowStudentsLastNameFirst = lastNameFirst;
        }
        Assert.Equal("Checklists", Resources.ChecklistsSettings);
    }

    /// <summary>
    /// Turns database encryption on through the options view model. While it is on, the raw SQLite
    /// file must not hold the first name in clear, yet the data service must still return it. It
    /// then turns encryption off and checks that the plain value is back in the file.
    /// </summary>
    [AvaloniaFact]
    public async Task EncryptingTheDatabaseInOptionsHidesStudentNamesInTheFileOnly()
    {
        var options = (OptionsSettingsViewModel)(await UiSteps.OpenSettingsTab<OptionsView>()).DataContext;
        var dataService = IoC.GetService<IDataService>();
        // A six-character suffix from a new GUID keeps this course name apart from courses that
        // earlier tests left in the shared database.
        var course = await IoC.GetService<ICommandService>().AddCourse("Encrypted course " + Guid.NewGuid().ToString("N")[..6], "#FF1E90FF", DrateTo.TeacherStudio.Models.GradingSystemEnum.Germany1To6);
        var student = await IoC.GetService<ICommandService>().AddNewStudentToCourse("Grace", "Hopper", course);
        // Opens its own SQLiteConnection on DBPath and reads the column directly, bypassing the
        // data service, so the assertion sees what is stored on disk.
        string StoredFirstName()
        {
            using var file = new SQLite.SQLiteConnection(dataService.DBPath);
            return file.ExecuteScalar<string>("select firstName from Student where id = ?", student.id);
        }

        // The switch reports back once the whole database is rewritten.
        Task Switched()
        {
            var switched = new TaskCompletionSource();
            // TrySetResult is used because the handler stays attached: the first waiter's handler
            // fires again when encryption is switched off, and SetResult would throw on the
            // completed source.
            options.PropertyChanged += (_, e) => { if (e.PropertyName == nameof(options.IsDbEncrypted)) switched.TrySetResult(); };
            return switched.Task;
        }

        // The waiter is created before the property is set, so a notification raised inside the
        // setter cannot be missed.
        var encrypted = Switched();
        options.IsDbEncrypted = true;
        try
        {
            await TestApp.WaitFor(encrypted);
            Assert.True(dataService.IsEncrypted());
            Assert.NotEqual("Grace", StoredFirstName());
            // Read through the data service, the name comes back in clear, so only the stored file
            // is affected.
            Assert.Contains(dataService.GetStudents(course), item => item.firstName == "Grace");
        }
        finally
        {
            // Same pattern as above: subscribe first, then switch, then wait until the database is
            // rewritten in plain form.
            var decrypted = Switched();
            options.IsDbEncrypted = false;
            await TestApp.WaitFor(decrypted);
        }
        Assert.Equal("Grace", StoredFirstName());
    }

    /// <summary>
    /// Walks through startup protection. Ticking the box without a stored password asks for one,
    /// and cancelling leaves protection off. A matching pair turns it on. The login check then
    /// rejects a wrong password and completes on the right one. Finally, the reset link turns
    /// protection off only when the user confirms.
    /// </summary>
    [AvaloniaFact]
    public async Task StartupProtectionAsksForAPasswordFirstAndOnlyTheRightOneUnlocks()
    {
        var settings = IoC.GetService<ITeacherStudioSettingsService>();
        // An empty stored password makes the checkbox ask for a new one instead of turning
        // protection on directly.
        settings.LoginPassword2 = string.Empty;
        var view = await UiSteps.OpenSettingsTab<OptionsView>();
        // The checkbox is found by its localised label, so it must match the current resource
        // language.
        var protect = view.GetVisualDescendants().OfType<CheckBox>().Single(box => (string)box.Content == Resources.ProtectStartup);
        try
        {
            // Ticked without a password, it asks for one and stays off when that is cancelled.
            ControlAutomationPeer.CreatePeerForElement(protect).GetProvider<IToggleProvider>().Toggle();
            var dialog = await UiSteps.Dialog<ChangePasswordControl>();
            // Clicks Cancel through the button's automation peer; the UI then unchecks the box,
            // which the next wait observes.
            UiSteps.Click(dialog.GetVisualDescendants().OfType<Button>().Single(button => (string)button.Content == Resources.Cancel));
            await UiSteps.WaitUntil(() => protect.IsChecked == false);
            Assert.False(settings.ProtectStartup);

            ControlAutomationPeer.CreatePeerForElement(protect).GetProvider<IToggleProvider>().Toggle();
            dialog = await UiSteps.Dialog<ChangePasswordControl>(dialog);
            // Only visible boxes are taken, and the first two get the same text so the entered
            // pair matches.
            var boxes = UiSteps.TextBoxes(dialog).Where(box => box.IsVisible).ToList();
            boxes[0].Text = "s3cret";
            boxes[1].Text = "s3cret";
            await UiSteps.ClickPrimary(dialog);
            await UiSteps.WaitUntil(() => settings.ProtectStartup && protect.IsChecked == true);

            // The start (SplashView) asks for it when the start is protected.
            var check = IoC.GetService<IRequestScopeFactory>().CreateCheckLoginPassword();
            // CheckPassword returns a task that is started before its dialog is looked for and
            // stays incomplete until the right password is entered.
            var unlocked = check.CheckPassword();
            dialog = await UiSteps.Dialog<CheckLoginPasswordView>(dialog);
            var box = UiSteps.TextBoxes(dialog)[0];
            box.Text = "wrong";
            await UiSteps.ClickPrimary(dialog);
            // After a wrong entry the check flags it, and the unlock task must still be pending.
            Assert.True(check.DidEnterWrongPassword);
            Assert.False(unlocked.IsCompleted);

            box.Text = "s3cret";
            await UiSteps.ClickPrimary(dialog);
            await TestApp.WaitFor(unlocked);

            // The reset link turns the protection off only when the user agrees.
            var dialogs = IoC.GetService<IContentDialogService>();
            // Runs declining first, then agreeing. After declining, protection must still be on;
            // after agreeing it must be off, which the assertion writes as !agree.
            foreach (var agree in new[] { false, true })
            {
                // Setting InitialArgs and calling HandleInitialArgs hands the program a start
                // argument as if it had been launched with it.
                App.InitialArgs = "teacherstudioplus://resetstartuppassword";
                App.HandleInitialArgs();
                await UiSteps.WaitUntil(() => dialogs.IsDialogOpen());
                if (agree) dialogs.Confirm(); else dialogs.Cancel();
                await UiSteps.WaitUntil(() => !dialogs.IsDialogOpen());
                Assert.Equal(!agree, settings.ProtectStartup);
            }
        }
        finally
        {
            ((OptionsSettingsViewModel)view.DataContext).ProtectStartup = false;
        }
    }

    /// <summary>
    /// Runs the buy command against the desktop store, which offers no purchase. A message
    /// beginning with the purchase-not-possible text appears. After it is dismissed, the
    /// unlimited-courses licence is still off and the buy entry is still visible.
    /// </summary>
    [AvaloniaFact]
    public async Task BuyingUnlimitedCoursesAnswersUnpaidAndTheLimitStays()
    {
        var settings = await UiSteps.OpenFromPane<SettingsView>(main => main.BuyUnlimitedCoursesCommand);
        LicensingView view = null;
        // The licensing view appears inside the settings page only after loading, so the lookup is
        // retried; the lambda assigns view as a side effect.
        await UiSteps.WaitUntil(() => (view = UiSteps.Find<LicensingView>(settings)) != null);
        var licensing = (LicensingSettingsViewModel)view.DataContext;

        licensing.BuyCommand.Execute(null);
        var dialog = await UiSteps.Dialog<TextBlock>();
        // StartsWith, because the message may carry more text after the localised prefix.
        Assert.Contains(dialog.GetVisualDescendants().OfType<TextBlock>(), text => text.Text?.StartsWith(Resources.PurchaseNotPossible) == true);
        await UiSteps.ClickPrimary(dialog);

        Assert.False(IoC.GetService<ITeacherStudioSettingsService>().LicenseUnlimitedCoursesActive);
        Assert.True(IoC.GetService<MainViewModel>().IsBuyUnlimitedCoursesVisible);
    }

    /// <summary>A store in which the unlimited-courses licence is bought and owned.</summary>
    private class PaidStore : IInAppBilling
    {
        /// <summary>
        /// The single purchase every call returns, marked as purchased; its transaction id is what
        /// FinalizePurchaseAsync echoes back.
        /// </summary>
        private readonly InAppBillingPurchase _purchase = new() { ProductId = "UnlimitedCourses", TransactionIdentifier = "t1", State = PurchaseState.Purchased };

        public Task<bool> ConnectAsync() => Task.FromResult(true);

        public Task DisconnectAsync() => Task.CompletedTask;

        /// <summary>
        /// Reports the purchase for any item type, so a licence check finds the product owned.
        /// </summary>
        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType) => Task.FromResult<IEnumerable<InAppBillingPurchase>>(new[] { _purchase });

        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType) => Task.FromResult(_purchase);

        /// <summary>
        /// Echoes the given transaction id with success, so finalising cannot fail in this store.
        /// </summary>
        public Task<IEnumerable<(string Id, bool Success)>> FinalizePurchaseAsync(string transactionIdentifier) => Task.FromResult<IEnumerable<(string Id, bool Success)>>(new[] { (transactionIdentifier, true) });
    }

    /// <summary>
    /// First checks that startup already ran a silent store check today without granting the
    /// licence. A paid store installed through CrossInAppBilling.TestOverride must then let buy and
    /// the next silent check lift the course limit. With the override removed, another silent check
    /// must take the licence back.
    /// </summary>
    [AvaloniaFact]
    public async Task StartChecksTheStoreLicenceSilentlyAndOnlyAPaidPurchaseLiftsTheLimit()
    {
        await UiSteps.Window();
        var settings = IoC.GetService<ITeacherStudioSettingsService>();
        var main = IoC.GetService<MainViewModel>();
        var licensing = IoC.GetService<SettingsViewModel>().LicensingSettings;
        // The start (MainView) asked the store without a word.
        await UiSteps.WaitUntil(() => settings.LastLicenseCheck.Date == DateTime.Today && !licensing.LicenseCallIsRunning);
        Assert.True(main.IsBuyUnlimitedCoursesVisible);

        // TestOverride replaces the billing source process-wide, so it is reset in finally even if
        // a wait fails.
        CrossInAppBilling.TestOverride = new PaidStore();
        try
        {
            licensing.BuyCommand.Execute(null);
            await UiSteps.WaitUntil(() => settings.LicenseUnlimitedCoursesActive && !licensing.LicenseCallIsRunning);
            // The silent check after the purchase is what the main view model follows to hide the
            // buy entry.
            await licensing.SilentLicenseCheck();
            await UiSteps.WaitUntil(() => !main.IsBuyUnlimitedCoursesVisible);
        }
        finally
        {
            CrossInAppBilling.TestOverride = null;
        }

        // Back on the unpaid desktop store the next check takes the licence back.
        await licensing.SilentLicenseCheck();
        // Against the default store the buy entry returns, and the licence flag is false again.
        await UiSteps.WaitUntil(() => main.IsBuyUnlimitedCoursesVisible);
        Assert.False(settings.LicenseUnlimitedCoursesActive);
    }

    /// <summary>
    /// Enters an address and key in the activation dialog and dismisses the refusal message that
    /// follows. The machine must stay unactivated, with each plus feature and the courses pane off.
    /// </summary>
    [AvaloniaFact]
    public async Task ActivatingThePlusLicenseShowsTheRefusalAndThePlusFeaturesStayOff()
    {
        var licensing = (LicensingSettingsViewModel)(await UiSteps.OpenSettingsTab<LicensingView>()).DataContext;

        licensing.ActivateMachineCommand.Execute(null);
        var dialog = await UiSteps.Dialog<ActivatePlusLicenseView>();
        var boxes = UiSteps.TextBoxes(dialog);
        boxes[0].Text = "teacher@school.example";
        boxes[1].Text = "KEY-1234";
        // The dialogs open before the click are captured and handed to the wait for the refusal
        // message.
        var shown = UiSteps.OpenDialogs();
        await UiSteps.ClickPrimary(dialog);
        var refusal = await UiSteps.Dialog<TextBlock>(shown);
        await UiSteps.ClickPrimary(refusal);
        // State is read only once the licence call has stopped running.
        await UiSteps.WaitUntil(() => !licensing.LicenseCallIsRunning);

        var plus = IoC.GetService<ITeacherStudioLicenseService>();
        Assert.False(licensing.MachineIsActivated);
        Assert.False(licensing.CanChangePlusFeatures);
        Assert.False(plus.IsStudentsPlusFeatureAvailable);
        Assert.False(plus.IsCoursesPlusFeatureAvailable);
        Assert.False(IoC.GetService<MainViewModel>().IsCoursesVisible);
    }

    /// <summary>
    /// Waits for the about text to load into the Markdown viewer, with its introduction and the
    /// library credit. It then taps the page title six times and expects a message that lists the
    /// database path.
    /// </summary>
    [AvaloniaFact]
    public async Task AboutShowsItsTextAndSixTapsOnTheTitleShowThePaths()
    {
        var about = await UiSteps.OpenSettingsTab<AboutView>();
        var markdown = about.GetVisualDescendants().OfType<Markdown.Avalonia.MarkdownScrollViewer>().Single();
        await UiSteps.WaitUntil(() => markdown.Markdown?.Contains("TeacherStudio is a program for teachers") == true
                                      && markdown.Markdown.Contains("Markdig"));

        var title = about.GetVisualDescendants().OfType<TextBlock>().First(text => text.Classes.Contains("PageTitle"));
        // Raises the tapped event directly on the title six times, with no pointer device
        // involved.
        for (var tap = 0; tap < 6; tap++)
        {
            title.RaiseEvent(new TappedEventArgs(Gestures.TappedEvent, null));
        }
        var info = await UiSteps.Dialog<TextBlock>();
        // The message must contain the data service's DBPath, whatever it is in this run.
        Assert.Contains(info.GetVisualDescendants().OfType<TextBlock>(), text => text.Text?.Contains(IoC.GetService<IDataService>().DBPath) == true);
        await UiSteps.ClickPrimary(info);
    }

    /// <summary>
    /// Checks that startup marked the current version's update history as seen. The history then
    /// opens from the main view model with a store button bound to its command. Feedback opens with
    /// buttons for mail and for the store.
    /// </summary>
    [AvaloniaFact]
    public async Task UpdateHistoryAndFeedbackOpenFromThePane()
    {
        await UiSteps.Window();
        var main = IoC.GetService<MainViewModel>();
        // The start showed it once for this version.
        Assert.Equal(IoC.GetService<IApplicationInfoService>().GetApplicationVersion(), IoC.GetService<ITeacherStudioSettingsService>().SeenUpdateHistoryVersion);

        main.UpdateHistoryCommand.Execute(null);
        var history = await UiSteps.Dialog<UpdateHistoryDialogControl>();
        var updateHistory = (UpdateHistoryViewModel)history.DataContext;
        var markdown = history.GetVisualDescendants().OfType<Markdown.Avalonia.MarkdownScrollViewer>().Single();
        await UiSteps.WaitUntil(() => markdown.Markdown?.Contains("No changes are recorded") == true);
        Assert.Contains(history.GetVisualDescendants().OfType<IconTextButton>(), button => button.Command == updateHistory.VisitStoreCommand);
        await UiSteps.ClickPrimary(history);

        main.FeedbackCommand.Execute(null);
        var feedback = await UiSteps.Dialog<FeedbackControl>(history);
        // Collects the commands of all buttons that have one, so the asserts only require that
        // mail and store are bound to some button in the dialog.
        var buttons = feedback.GetVisualDescendants().OfType<Button>().Where(button => button.Command != null).Select(button => button.Command).ToList();
        var feedbackViewModel = (FeedbackViewModel)feedback.DataContext;
        Assert.Contains(feedbackViewModel.SendMailCommand, buttons);
        Assert.Contains(feedbackViewModel.VisitStoreCommand, buttons);
        await UiSteps.ClickPrimary(feedback);
    }
}
