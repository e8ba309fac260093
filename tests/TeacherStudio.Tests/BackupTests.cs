/*
 * Drives backup, restore and cloud sync end to end in the headless app. Each test starts the
 * shared app through Start or StartWithPassword, then acts through view models, their commands or
 * controls found in the visual tree. Until polls while running the UI dispatcher, until dialogs,
 * files or sync state reach the expected point. ConfirmDialog matches the topmost dialog by its
 * text and confirms it through IContentDialogService. Settings and database are shared between
 * tests, so course titles get random suffixes, and the folder and WebDAV tests reset their
 * settings in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Controls.Notifications;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Avalonia.VisualTree;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using Plugin.InAppBilling;
using TeacherStudio.Controls;
using TeacherStudio.Views;
using TeacherStudio.Views.Controls;
using Xunit;

namespace TeacherStudio.Tests;

/// <summary>
/// Backups as files and the sync password, through the Sync tab (SyncSettingsViewModel), the pane's
/// Sync menu (ShellSyncSettingsViewModel) and the program's dialogs; pickers answer through
/// TestStorageProvider, the desktop launcher is a recording xdg-open on PATH.
/// </summary>
public class BackupTests
{
    /// <summary>
    /// StartWithPassword makes this the sync password. The wrong-password test switches away from
    /// it and then back to it, so its saved backup can be decrypted again.
    /// </summary>
    private const string Password = "backup-password";
    /// <summary>
    /// Holds the window Start returned last; Until reads it only to list the open dialogs in its
    /// timeout message.
    /// </summary>
    private static Window? _window;

    [AvaloniaFact]
    public async Task SyncPasswordIsSetFromTheSyncTab()
    {
        var window = await Start();
        // Opens the Sync tab inside the settings page, then waits until SyncView is in the visual
        // tree, so the real button and its view model can be used.
        IoC.GetService<INavigationService>().Navigate("Views.SettingsView", "Views.SyncView");
        var syncView = await Until(() => window.GetVisualDescendants().OfType<SyncView>().FirstOrDefault());
        var sync = (SyncSettingsViewModel)syncView.DataContext!;
        // The button is found by its bound command, which shows that the tab offers this command.
        var button = syncView.GetVisualDescendants().OfType<Button>().First(b => b.Command == sync.ChangeSyncPasswordCommand);

        button.Command!.Execute(null);
        var dialog = await Until(() => TopDialog(window)?.DataContext as ChangePasswordViewModel);
        dialog.NewPassword = Password;
        dialog.ConfirmNewPassword = Password;
        // With two matching entries the dialog's confirm command must be enabled before the dialog
        // service confirms it.
        Assert.True(dialog.ConfirmChangesCommand.CanExecute(null));
        IoC.GetService<IContentDialogService>().Confirm();
        await Until(() => !IoC.GetService<IContentDialogService>().IsDialogOpen());

        var settings = IoC.GetService<ITeacherStudioSettingsService>();
        // The setting keeps the password encrypted with the settings Id as key; decrypting it must
        // give back exactly what was typed.
        Assert.Equal(Password, IoC.GetService<IEncryptionService>().Decrypt(settings.Id, settings.SyncPassword));
        Assert.True(sync.IsPasswordEntered);
    }

    [AvaloniaFact]
    public async Task BackupSavedToAFileIsRestoredFromThatFile()
    {
        var window = await StartWithPassword();
        var (course, student) = await AddCourseWithStudent("Backup");
        // Saved through the pane's Sync menu; the restore below goes through the Sync tab's
        // command, so both view models are exercised.
        var backup = await SaveBackupAs(IoC.GetService<ShellSyncSettingsViewModel>().SaveBackupAsCommand);
        // With the course deleted, its reappearance later is the proof that the restore ran.
        await IoC.GetService<ICommandService>().DeleteCourse(course.id, true);
        Assert.DoesNotContain(Courses(), c => c.title == course.title);

        await WithStoreLicence(async () =>
        {
            // The file picker opened by LoadBackupFromCommand takes this queued path as the user's
            // choice.
            TestStorageProvider.PickedPaths.Enqueue(backup);
            IoC.GetService<SyncSettingsViewModel>().LoadBackupFromCommand.Execute(null);
            await Until(() => window.GetVisualDescendants().OfType<SyncInProgressDialogControl>().Any());
            // While the restore runs, the Sync tab's backup commands are off.
            await Until(() => !IoC.GetService<SyncSettingsViewModel>().LoadBackupFromCommand.CanExecute(null));
            // Only the text before the first placeholder is matched, because the dialog shows the
            // message with its placeholders filled in.
            await ConfirmDialog(window, Resources.SyncFileConfirmationMessage.Split('{')[0]);
            // Both conditions are needed: the dialog closes before the restore's sync work has
            // ended.
            await Until(() => !IoC.GetService<IContentDialogService>().IsDialogOpen() && !IoC.GetService<ISyncState>().IsSyncInProgress);
        });

        var restored = Courses().Single(c => c.title == course.title);
        Assert.Contains(IoC.GetService<IDataService>().GetStudents(restored), s => s.lastName == student.lastName);
        // Once the restore is over, the backup commands are available again.
        Assert.True(IoC.GetService<SyncSettingsViewModel>().LoadBackupFromCommand.CanExecute(null));
    }

    [AvaloniaFact]
    public async Task RestoreOfABrokenBackupFileSaysItFailedAndKeepsTheDatabase()
    {
        var window = await StartWithPassword();
        var (course, _) = await AddCourseWithStudent("Broken");
        var broken = Path.Combine(Directory.CreateTempSubdirectory("backup").FullName, "broken.teacherstudio");
        // Four bytes that are not a backup, so the restore must fail.
        File.WriteAllBytes(broken, [1, 2, 3, 4]);

        TestStorageProvider.PickedPaths.Enqueue(broken);
        IoC.GetService<SyncSettingsViewModel>().LoadBackupFromCommand.Execute(null);
        // The broken file is still offered for confirmation first; the failure is reported by a
        // second dialog.
        await ConfirmDialog(window, Resources.SyncFileConfirmationMessage.Split('{')[0]);
        await ConfirmDialog(window, Resources.RestoreFailed);
        await Until(() => !IoC.GetService<IContentDialogService>().IsDialogOpen() && !IoC.GetService<ISyncState>().IsSyncInProgress);

        var dataService = IoC.GetService<IDataService>();
        // The database file must still exist with content after the failed restore.
        Assert.NotEqual(0, new FileInfo(dataService.DBPath).Length);
        // Reloads from disk, so the course check reads what the file holds and not what was in
        // memory before.
        await TestApp.WaitFor(dataService.LoadInMemory());
        Assert.Contains(Courses(), c => c.title == course.title);
    }

    [AvaloniaFact]
    public async Task DailyBackupGoesToTheChosenFolderAndAFileHandedOverAtStartIsRestored()
    {
        var window = await StartWithPassword();
        var sync = IoC.GetService<SyncSettingsViewModel>();
        var settings = IoC.GetService<ITeacherStudioSettingsService>();
        var folder = Directory.CreateTempSubdirectory("backups").FullName;
        try
        {
            sync.IsAutomaticDailyBackupActive = true;
            IoC.GetService<INavigationService>().Navigate("Views.SettingsView", "Views.SyncView");
            // The open-folder button is found by its command once the Sync tab is shown; its
            // IsVisible later tells that a folder was taken.
            var open = await Until(() => window.GetVisualDescendants().OfType<SyncView>().FirstOrDefault()?.GetVisualDescendants().OfType<Button>().FirstOrDefault(b => b.Command == sync.OpenAutomaticBackupFolderCommand));
            // The folder picker opened by ChangeAutomaticBackupFolderCommand takes this queued
            // path.
            TestStorageProvider.PickedPaths.Enqueue(folder);
            sync.ChangeAutomaticBackupFolderCommand.Execute(null);
            // The button shows once the chosen folder is stored; the switch's tool tip must then
            // name that folder.
            await Until(() => open.IsVisible);
            Assert.Contains(folder, sync.AutomaticBackupDailySwitchToolTipText);
            // Records what the desktop launcher is asked to open, until the end of the try block.
            using var opener = new DesktopOpener(Directory.CreateTempSubdirectory("launcher").FullName);
            sync.OpenAutomaticBackupFolderCommand.Execute(null);
            // Opening the backup folder must hand the launcher a path that starts with the chosen
            // folder.
            Assert.StartsWith(folder, await opener.Opened(folder));
            var (course, _) = await AddCourseWithStudent("Daily");

            // The start's daily backup (SplashView) when the last one is from yesterday, twice: the
            // second of the same name gets a unique one that still ends in .teacherstudio.
            settings.SeenUpdateHistoryVersion = IoC.GetService<IApplicationInfoService>().GetApplicationVersion();
            foreach (var _ in new[] { 1, 2 })
            {
                settings.LastAutomaticBackup = DateTime.Today.AddDays(-1);
                await TestApp.WaitFor(IoC.GetService<IBackupService>().PerformDbBackupsOnInit());
            }
            // Of the two backups, the one not named exactly …_daily.teacherstudio is the renamed
            // second one. Single fails if the rename did not happen or if more files appeared.
            var backup = Directory.GetFiles(folder, "*.teacherstudio").Single(file => !file.EndsWith("_daily.teacherstudio"));
            await IoC.GetService<ICommandService>().DeleteCourse(course.id, true);

            // Passes the backup as if the app had been opened with the file. HandleInitialArgs
            // then offers the restore in a dialog titled with ImportExportSettingsRestoreTitle.
            App.InitialArgs = backup;
            App.HandleInitialArgs();
            await ConfirmDialog(window, Resources.ImportExportSettingsRestoreTitle);
            await Until(() => !IoC.GetService<IContentDialogService>().IsDialogOpen() && Courses().Any(c => c.title == course.title));
            // After the restore, exactly one file ending in _restore.teacherstudio must be in the
            // chosen folder.
            Assert.Single(Directory.GetFiles(folder, "*_restore.teacherstudio"));
        }
        finally
        {
            // Clears the chosen folder even when an assertion fails, so later backups at start go
            // to the default folder under Downloads again.
            settings.AutomaticDailyBackupFolderToken = settings.AutomaticDailyBackupFolderName = settings.AutomaticDailyBackupFolderPath = string.Empty;
        }
    }

    [AvaloniaFact]
    public async Task AnonymisedBackupIsSentByMailAndABackupIsSharedThroughTheLauncher()
    {
        await StartWithPassword();
        using var opener = new DesktopOpener(Directory.CreateTempSubdirectory("launcher").FullName);
        var sync = IoC.GetService<SyncSettingsViewModel>();

        sync.SendBackupCommand.Execute(true);
        // The first line of what the launcher received for the mailto: link is the mail itself.
        var mail = (await opener.Opened("mailto:")).Split('\n')[0];
        // The attachment path is the percent-encoded value after &attach=; decoded, it must name a
        // non-empty file ending in the Anonymized text.
        var attached = Uri.UnescapeDataString(mail.Split("&attach=")[1]);
        Assert.StartsWith("mailto:?subject=TeacherStudio_Backup", mail);
        Assert.EndsWith(Resources.Anonymized + ".tssync", attached);
        Assert.True(new FileInfo(attached).Length > 0);

        // Sharing starts only after the mail backup's sync work has ended.
        await Until(() => !IoC.GetService<ISyncState>().IsSyncInProgress);
        IoC.GetService<ShellSyncSettingsViewModel>().ShareBackupCommand.Execute(null);
        // The launcher log's second line is what sharing opened; it must be a folder holding
        // exactly one .tssync file.
        var shared = await Until(() => File.ReadAllLines(opener.Log).Skip(1).FirstOrDefault());
        Assert.Single(Directory.GetFiles(shared, "*.tssync"));
    }

    [AvaloniaFact]
    public async Task DeleteBackupsRemovesOnlyBackupFilesFromDownloads()
    {
        var window = await Start();
        var downloads = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
        // Downloads may not exist in the test profile, so it is created first.
        Directory.CreateDirectory(downloads);
        // b.TeacherStudio, with its extension in mixed case, must be deleted as well; c.txt must
        // stay.
        var files = new[] { "a.tssync", "b.TeacherStudio", "c.txt" }.Select(name => Path.Combine(downloads, name)).ToArray();
        foreach (var file in files)
        {
            File.WriteAllText(file, "x");
        }

        IoC.GetService<SyncSettingsViewModel>().DeleteBackupsCommand.Execute(null);
        await ConfirmDialog(window, Resources.DeleteBackupsDescription);
        // The files are removed only after the confirmation, so the test polls for it.
        await Until(() => !File.Exists(files[0]) && !File.Exists(files[1]));
        Assert.True(File.Exists(files[2]));
    }

    [AvaloniaFact]
    public async Task RestoreIsRefusedWithAWrongPasswordAndBeyondFourCoursesWithoutLicence()
    {
        var window = await StartWithPassword();
        // Together with the course added next, this makes at least six courses in the backup, more
        // than the four allowed without a licence.
        for (var i = 0; i < 5; i++)
        {
            await AddCourseWithStudent("Gate");
        }
        var (course, _) = await AddCourseWithStudent("Gate");
        // This time the backup is saved through the Sync tab's command.
        var backup = await SaveBackupAs(IoC.GetService<SyncSettingsViewModel>().SaveBackupAsCommand);
        await IoC.GetService<ICommandService>().DeleteCourse(course.id, true);
        var backupService = IoC.GetService<IBackupService>();

        // With another password the backup cannot be decrypted: the service says so, and the
        // course does not come back.
        await ChangePassword(window, "another-password");
        // Calls the backup service directly with the file wrapped as a picked storage file, so no
        // picker is involved.
        var restore = backupService.LoadBackupFromFile(new DrateTo.TeacherStudio.Services.AvaloniaStorageFileWrapper(TestStorageProvider.File(backup)));
        await ConfirmDialog(window, Resources.RestoreSyncDecryptionNotPossibleMessage);
        // The restore task is awaited only after its dialog has been answered.
        await TestApp.WaitFor(restore);
        Assert.DoesNotContain(Courses(), c => c.title == course.title);

        // With the right password decryption works, but without the licence the restore is refused
        // after confirmation, and the app stays on the settings page.
        await ChangePassword(window, Password);
        restore = backupService.LoadBackupFromFile(new DrateTo.TeacherStudio.Services.AvaloniaStorageFileWrapper(TestStorageProvider.File(backup)));
        await ConfirmDialog(window, Resources.SyncFileConfirmationMessage.Split('{')[0]);
        await ConfirmDialog(window, Resources.SyncErrorNoLicense);
        await TestApp.WaitFor(restore);
        Assert.DoesNotContain(Courses(), c => c.title == course.title);
        Assert.True(IoC.GetService<INavigationService>().IsCurrentPage("Views.SettingsView"));
    }

    [AvaloniaFact]
    public async Task WebDavUploadThenDownloadBringsBackTheData()
    {
        var window = await StartWithPassword();
        var sync = IoC.GetService<SyncSettingsViewModel>();
        var settings = IoC.GetService<ITeacherStudioSettingsService>();
        // The folder on disk behind the test WebDAV share where uploads land.
        var syncFolder = Path.Combine(WebDavShareForTests.Folder, "TeacherStudio", "Sync");
        try
        {
            sync.SelectedCloudProvider = sync.CloudProviders.Single(provider => provider is IWebDavService);
            // The WebDAV login dialog stores the address, the user and the encrypted password; the sync signs in with them silently.
            sync.SignInCommand.Execute(null);
            var login = await Until(() => TopDialog(window)?.DataContext as WebDavLoginViewModel);
            (login.ServerUrl, login.Username, login.Password) = (WebDavShareForTests.Url, WebDavShareForTests.User, WebDavShareForTests.Password);
            login.ConfirmWebDavLoginCommand.Execute(null);
            await Until(() => sync.IsSignedIn && !IoC.GetService<IContentDialogService>().IsDialogOpen());
            // The stored password is the typed one encrypted with the settings Id as key.
            Assert.Equal(WebDavShareForTests.Password, IoC.GetService<IEncryptionService>().Decrypt(settings.Id, settings.WebDavPassword));
            // Online backups are managed for the OAuth drives only.
            Assert.False(sync.ManageOnlineBackupsCommand.CanExecute(null));
            var (course, student) = await AddCourseWithStudent("WebDav");
            // An upload that fails (a file stands where the Sync folder goes) keeps the local data, even set to delete it after upload.
            sync.DeleteLocalDataAfterUpload = true;
            Directory.CreateDirectory(Path.GetDirectoryName(syncFolder)!);
            File.WriteAllText(syncFolder, "");
            sync.UploadCommand.Execute(null);
            // The failed upload is reported by a dialog with the upload-failed caption.
            await ConfirmDialog(window, Resources.SyncUploadFailedCaption);
            await Until(() => !IoC.GetService<ISyncState>().IsSyncInProgress);
            // The blocking file is removed and deletion is turned back off before the real upload.
            File.Delete(syncFolder);
            sync.DeleteLocalDataAfterUpload = false;
            Assert.Contains(Courses(), c => c.title == course.title);
            // Credentials kept in memory only: the stored ones are blanked, the upload signs in with these.
            sync.DontSaveCredentials = true;
            Assert.Empty(settings.WebDavPassword);

            sync.UploadCommand.Execute(null);
            // Waits for the folder to be created and the upload to finish; it must then hold
            // exactly one teacherstudio-sync-*.tssync file.
            await Until(() => Directory.Exists(syncFolder) && !IoC.GetService<ISyncState>().IsSyncInProgress);
            Assert.Single(Directory.GetFiles(syncFolder, "teacherstudio-sync-*.tssync"));
            // The in-memory credentials keep the client signed in.
            Assert.True(sync.IsSignedIn);
            await IoC.GetService<ICommandService>().DeleteCourse(course.id, true);

            sync.DontSaveCredentials = false;
            // Turning the option off stores the password again.
            Assert.NotEmpty(settings.WebDavPassword);
            // The check at start (MainView) finds the online backup newer than the last sync and says so.
            settings.CheckForNewerOnlineBackup = true;
            // Dating the last sync one day back makes the file just uploaded count as newer.
            settings.LastSyncDate = DateTime.UtcNow.AddDays(-1);
            await TestApp.WaitFor(IoC.GetService<ISyncService>().CheckForNewerOnlineBackup());
            // The finding shows up as a notification card with the newer-files caption.
            await Until(() => window.GetVisualDescendants().OfType<NotificationCard>().Any(card => (card.Content as INotification)?.Title == Resources.SyncNewerFilesOnlineCaption));

            await WithStoreLicence(async () =>
            {
                // Downloading restores the deleted course and its student.
                sync.DownloadCommand.Execute(null);
                await ConfirmDialog(window, Resources.SyncFileConfirmationMessage.Split('{')[0]);
                await Until(() => !IoC.GetService<IContentDialogService>().IsDialogOpen() && !IoC.GetService<ISyncState>().IsSyncInProgress);
            });
            var restored = Courses().Single(c => c.title == course.title);
            Assert.Contains(IoC.GetService<IDataService>().GetStudents(restored), s => s.lastName == student.lastName);

            sync.SignOutCommand.Execute(null);
            Assert.False(sync.IsSignedIn);
            // Signing out blanks the stored password as well.
            Assert.Empty(settings.WebDavPassword);
        }
        finally
        {
            // Signs out and resets the WebDAV and sync settings even when an assertion fails, so
            // later tests start without a stored login.
            sync.SignOutCommand.Execute(null);
            settings.WebDavServerUrl = settings.WebDavUsername = string.Empty;
            settings.CheckForNewerOnlineBackup = settings.DeleteLocalDataAfterUpload = false;
        }
    }

    [AvaloniaFact]
    public async Task WebDavLoginButtonSaysAWrongPasswordAndSignsInWithTheRightOne()
    {
        var window = await Start();
        var sync = IoC.GetService<SyncSettingsViewModel>();
        sync.SelectedCloudProvider = sync.CloudProviders.Single(provider => provider is IWebDavService);
        try
        {
            // Opens the login dialog, fills it and clicks its primary button through UiSteps
            // instead of running the command, so the dialog's own button path is what runs.
            async Task LogIn(string password)
            {
                sync.SignInCommand.Execute(null);
                // Waits until the topmost dialog is the login dialog itself, so its button can be
                // clicked.
                var dialog = await Until(() => TopDialog(window) is { DataContext: WebDavLoginViewModel } top ? top : null);
                var login = (WebDavLoginViewModel)dialog.DataContext!;
                (login.ServerUrl, login.Username, login.Password) = (WebDavShareForTests.Url, WebDavShareForTests.User, password);
                await UiSteps.ClickPrimary(dialog);
            }
            await LogIn("wrong");
            // A wrong password is answered with the WrongPasswordMessage dialog, and the client
            // stays signed out.
            await ConfirmDialog(window, Resources.WrongPasswordMessage);
            await Until(() => !IoC.GetService<IContentDialogService>().IsDialogOpen());
            Assert.False(sync.IsSignedIn);

            await LogIn(WebDavShareForTests.Password);
            await Until(() => sync.IsSignedIn && !IoC.GetService<IContentDialogService>().IsDialogOpen());
        }
        finally
        {
            // Signs out and clears the server address, whether or not the login worked.
            sync.SignOutCommand.Execute(null);
            IoC.GetService<ITeacherStudioSettingsService>().WebDavServerUrl = string.Empty;
        }
    }

    [AvaloniaFact]
    public async Task EachDriveUploadsThenDownloadsAndItsOnlineBackupListShowsAndDeletesTheUpload()
    {
        var window = await StartWithPassword();
        var sync = IoC.GetService<SyncSettingsViewModel>();
        var shell = IoC.GetService<ShellSyncSettingsViewModel>();
        // Covers every provider except WebDAV; sign-in is started by command, and the test waits
        // until it has finished with IsSignedIn set.
        foreach (var provider in sync.CloudProviders.Where(provider => provider is not IWebDavService))
        {
            sync.SelectedCloudProvider = provider;
            sync.SignInCommand.Execute(null);
            await Until(() => sync.IsSignedIn && !IoC.GetService<ISyncState>().IsSignInProgress);
            // The provider's name as course title, plus the random suffix, keeps each round's
            // course distinct.
            var (course, student) = await AddCourseWithStudent(provider.CloudProvider.ToString());

            // This upload goes through the pane's Sync menu.
            shell.UploadCommand.Execute(null);
            await Until(() => !IoC.GetService<ISyncState>().IsSyncInProgress && !IoC.GetService<IContentDialogService>().IsDialogOpen());
            await IoC.GetService<ICommandService>().DeleteCourse(course.id, true);
            await WithStoreLicence(async () =>
            {
                sync.DownloadCommand.Execute(null);
                await ConfirmDialog(window, Resources.SyncFileConfirmationMessage.Split('{')[0]);
                await Until(() => !IoC.GetService<IContentDialogService>().IsDialogOpen() && !IoC.GetService<ISyncState>().IsSyncInProgress);
            });
            var restored = Courses().Single(c => c.title == course.title);
            Assert.Contains(IoC.GetService<IDataService>().GetStudents(restored), s => s.lastName == student.lastName);

            sync.ManageOnlineBackupsCommand.Execute(null);
            var manage = await Until(() => window.GetVisualDescendants().OfType<ManageOnlineBackupsControl>().FirstOrDefault()?.DataContext as ManageOnlineBackupsViewModel);
            // Uploaded file names start with today's date as yyyyMMdd. SingleOrDefault throws if
            // more than one such file is listed.
            var today = DateTime.Today.ToString("yyyyMMdd");
            var uploaded = await Until(() => manage.Files?.SingleOrDefault(file => file.FileName.StartsWith(today)));
            // Waits until the file name is rendered as a TextBlock in the control, not just loaded
            // into the view model.
            await Until(() => window.GetVisualDescendants().OfType<ManageOnlineBackupsControl>().Single().GetVisualDescendants().OfType<TextBlock>().Any(text => text.Text == uploaded.FileName));
            // Deletes the upload through its menu entry labelled with the Delete text.
            uploaded.MenuItems.Single(item => item.Text == Resources.Delete).Command.Execute(null);
            // The file must leave the list at once and stay gone after the list is reloaded from
            // the drive.
            await Until(() => !manage.Files.Contains(uploaded));
            await TestApp.WaitFor(manage.LoadBackups());
            Assert.DoesNotContain(manage.Files, file => file.FileName.StartsWith(today));
            // Closes the manage dialog before signing out.
            IoC.GetService<IContentDialogService>().Cancel();

            sync.SignOutCommand.Execute(null);
            Assert.False(sync.IsSignedIn);
        }
    }

    [AvaloniaFact]
    public async Task AutomaticSyncStaysOffWithoutThePlusLicence()
    {
        await Start();
        var sync = IoC.GetService<SyncSettingsViewModel>();

        // Without the Plus licence, setting this must leave the stored setting off and the switch
        // disabled.
        sync.IsAutoSyncActive = true;

        Assert.False(IoC.GetService<ITeacherStudioSettingsService>().IsAutoSyncActive);
        Assert.False(sync.IsAutoSyncEnabled);
    }

    [AvaloniaFact]
    public async Task RepairingTheDatabaseFromTheSyncTabShowsItsSummary()
    {
        var window = await Start();
        var sync = IoC.GetService<SyncSettingsViewModel>();

        sync.FixDatabaseCommand.Execute(null);
        // The dialog bearing the FixDatabase text is confirmed; the test then waits only for the
        // repair flag to clear.
        await ConfirmDialog(window, Resources.FixDatabase);

        await Until(() => !sync.IsFixingDatabase);
    }

    /// <summary>The started window once the main view shows, with no dialog open.</summary>
    private static async Task<Window> Start()
    {
        // Keeping the window in _window lets Until list its dialogs on a timeout; waiting for
        // MainView means the shell can be navigated.
        var window = _window = await TestApp.StartAsync();
        await Until(() => window.GetVisualDescendants().OfType<MainView>().Any());
        // Closes whatever an earlier test left open.
        var dialogs = IoC.GetService<IContentDialogService>();
        // Keeps cancelling and running queued UI jobs for as long as any dialog is still open.
        await Until(() =>
        {
            dialogs.Cancel(true);
            Dispatcher.UIThread.RunJobs();
            return !dialogs.IsDialogOpen();
        });
        return window;
    }

    private static async Task<Window> StartWithPassword()
    {
        var window = await Start();
        var settings = IoC.GetService<ITeacherStudioSettingsService>();
        // The password dialog runs only when no password is stored or the stored one decrypts to
        // something else, such as another-password left behind by a failed test.
        if (string.IsNullOrEmpty(settings.SyncPassword) || IoC.GetService<IEncryptionService>().Decrypt(settings.Id, settings.SyncPassword) != Password)
        {
            await ChangePassword(window, Password);
        }
        return window;
    }

    private static async Task ChangePassword(Window window, string password)
    {
        // Uses the Sync tab's command; the dialog's two fields are filled and confirmed through
        // the dialog service.
        IoC.GetService<SyncSettingsViewModel>().ChangeSyncPasswordCommand.Execute(null);
        var dialog = await Until(() => TopDialog(window)?.DataContext as ChangePasswordViewModel);
        dialog.NewPassword = password;
        dialog.ConfirmNewPassword = password;
        IoC.GetService<IContentDialogService>().Confirm();
        await Until(() => !IoC.GetService<IContentDialogService>().IsDialogOpen());
    }

    private static async Task<(Course, Student)> AddCourseWithStudent(string name)
    {
        var commands = IoC.GetService<ICommandService>();
        // A random suffix of 8 hex digits, as in "Backup 3f2a9c1e", keeps titles unique in the
        // shared database, so lookups by title stay exact.
        var course = await commands.AddCourse(name + " " + Guid.NewGuid().ToString("N")[..8], "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var student = await commands.AddNewStudentToCourse("Ada", "Backup" + Guid.NewGuid().ToString("N")[..8], course);
        return (course, student);
    }

    private static async Task<string> SaveBackupAs(CommunityToolkit.Mvvm.Input.IRelayCommand command)
    {
        // Each call gets a new temp folder, so File.Exists can turn true only through this save.
        var backup = Path.Combine(Directory.CreateTempSubdirectory("backup").FullName, "backup.tssync");
        TestStorageProvider.PickedPaths.Enqueue(backup);
        command.Execute(null);
        // The path is returned only after the file exists and the sync work has ended.
        await Until(() => File.Exists(backup) && !IoC.GetService<ISyncState>().IsSyncInProgress);
        return backup;
    }

    /// <summary>
    /// Tests find courses by title in this list.
    /// </summary>
    private static System.Collections.Generic.IList<Course> Courses() => IoC.GetService<IDataService>().GetCourses(false, true);

    /// <summary>Runs with the store's unlimited-courses licence bought, then puts the unpaid store back.</summary>
    private static async Task WithStoreLicence(Func<Task> action)
    {
        // The override stays in place only while the action runs; finally removes it even if the
        // action throws, so later tests run without a licence.
        CrossInAppBilling.TestOverride = new BoughtBilling();
        try
        {
            await action();
        }
        finally
        {
            CrossInAppBilling.TestOverride = null;
        }
    }

    /// <summary>
    /// The last content dialog in the visual tree counts as the topmost one; null when none is
    /// shown.
    /// </summary>
    private static AvaloniaContentDialog? TopDialog(Window window)
        => window.GetVisualDescendants().OfType<AvaloniaContentDialog>().LastOrDefault();

    /// <summary>Waits for the topmost dialog to show the text (title or message), then presses its first button.</summary>
    private static async Task ConfirmDialog(Window window, string text)
    {
        // A null Description or DisplayTitle counts as empty text. Matching by "contains" lets
        // callers pass just the part of a format string before its first placeholder.
        await Until(() => TopDialog(window) is { } dialog && ((dialog.Description ?? "").Contains(text) || (dialog.DisplayTitle ?? "").Contains(text)));
        IoC.GetService<IContentDialogService>().Confirm();
    }

    private static async Task<T> Until<T>(Func<T?> value) where T : class
    {
        // Each wait is limited to 20 seconds; on timeout the assertion fails and names the
        // template, title and text of every dialog in _window.
        var timeout = DateTime.Now.AddSeconds(20);
        T? result;
        // Each pass runs the pending UI jobs and then pauses 20 ms, so UI work started by the test
        // can go on.
        while ((result = value()) == null)
        {
            Assert.True(DateTime.Now < timeout, "timed out waiting; dialogs: " + string.Join(" | ",
                (_window?.GetVisualDescendants().OfType<AvaloniaContentDialog>() ?? []).Select(d => d.Template + ": " + d.DisplayTitle + ": " + d.Description)));
            Dispatcher.UIThread.RunJobs();
            await Task.Delay(20);
        }
        return result;
    }

    /// <summary>
    /// An empty string stands for true and null for false, so the same polling loop serves
    /// conditions.
    /// </summary>
    private static Task Until(Func<bool> condition) => Until(() => condition() ? "" : null);

    /// <summary>
    /// A fake store whose only purchase is UnlimitedCourses in the Purchased state. Connecting
    /// succeeds, while buying or finalizing throws NotSupportedException.
    /// </summary>
    private sealed class BoughtBilling : IInAppBilling
    {
        public Task<bool> ConnectAsync() => Task.FromResult(true);
        public Task DisconnectAsync() => Task.CompletedTask;
        public Task<System.Collections.Generic.IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
            => Task.FromResult<System.Collections.Generic.IEnumerable<InAppBillingPurchase>>(new[] { new InAppBillingPurchase { ProductId = "UnlimitedCourses", State = PurchaseState.Purchased } });
        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType) => throw new NotSupportedException();
        public Task<System.Collections.Generic.IEnumerable<(string Id, bool Success)>> FinalizePurchaseAsync(string transactionIdentifier) => throw new NotSupportedException();
    }
}
