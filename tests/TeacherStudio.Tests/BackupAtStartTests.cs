/*
 * Checks the daily backup taken at start. The test stores a sync password encrypted under the
 * settings Id, turns the daily backup on and dates the last one yesterday. PerformDbBackupsOnInit
 * must then write one file into Downloads/<app name> that decrypts with the plain password.
 * Afterwards LastAutomaticBackup must be today, and a second call on the same day must return
 * false.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Headless.XUnit;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ServiceInterfaces;
using Xunit;

namespace TeacherStudio.Tests;

public class BackupAtStartTests
{
    [AvaloniaFact]
    public async Task TheDailyBackupAtStartWritesAnEncryptedCopyWhenTheSettingIsOn()
    {
        await TestApp.StartAsync();
        var settings = IoC.GetService<ITeacherStudioSettingsService>();
        var encryption = IoC.GetService<IEncryptionService>();
        settings.SeenUpdateHistoryVersion = IoC.GetService<IApplicationInfoService>().GetApplicationVersion();
        settings.SyncPassword = encryption.Encrypt(settings.Id, "backup secret");
        settings.IsAutomaticDailyBackupActive = true;
        settings.LastAutomaticBackup = DateTime.Today.AddDays(-1);

        // SplashView.Init makes this call before it opens the database.
        await TestApp.WaitFor(IoC.GetService<IBackupService>().PerformDbBackupsOnInit());

        var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads",
            IoC.GetService<IApplicationInfoService>().GetAppName());
        // Single fails unless exactly one file in the folder has today's date (as yyyyMMdd)
        // followed by _daily and the .teacherstudio extension.
        var backup = Directory.GetFiles(folder, DateTime.Today.ToString("yyyyMMdd") + "_daily*.teacherstudio").Single();
        var database = encryption.Decrypt("backup secret", File.ReadAllBytes(backup));
        // The decrypted bytes must begin with the 15 readable bytes of the SQLite file header.
        Assert.Equal("SQLite format 3", System.Text.Encoding.ASCII.GetString(database, 0, 15));
        Assert.Equal(DateTime.Today, settings.LastAutomaticBackup);
        Assert.False(await IoC.GetService<IBackupService>().PerformDbBackupsOnInit());
    }
}
