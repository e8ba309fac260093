/*
 * Checks that the settings service writes its values to a settings.json under the configuration
 * folder and that a second service reads them back. Each test points HOME and XDG_CONFIG_HOME at a
 * fresh temporary folder through TestFolders.Use. It puts back the values it saved in finally,
 * because the process environment is shared with every other test in the assembly.
 */
using System;
using System.IO;
using DrateTo.TeacherStudio.Services;
using TeacherStudio.Services;
using Xunit;

namespace TeacherStudio.Tests;

public class SettingsTests
{
    [Fact]
    public void AFirstStartWithoutAConfigFolderKeepsTheSettingsUnderHome()
    {
        // Both variables are saved before TestFolders.Use overwrites them, so finally can restore
        // them for the tests that run later.
        var (programFolder, programHome) = (Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), Environment.GetEnvironmentVariable("HOME"));
        var home = TestFolders.Use();
        // With XDG_CONFIG_HOME unset, .NET's ApplicationData on Unix falls back to HOME/.config.
        // HOME is now the fresh folder, so the file is expected under home/.config/TeacherStudio.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
        try
        {
            // The test relies on a single assignment being enough to write the file.
            new TeacherStudioSettingsService(new AvaloniaSettingsService()).Language = "en";

            Assert.True(File.Exists(Path.Combine(home, ".config", "TeacherStudio", "settings.json")));
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", programFolder);
            Environment.SetEnvironmentVariable("HOME", programHome);
        }
    }

    [Fact]
    public void ValueSetIsReadBackByANewServiceFromTheFile()
    {
        var programFolder = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        TestFolders.Use();
        try
        {
            var settings = new TeacherStudioSettingsService(new AvaloniaSettingsService());
            settings.Language = "de";
            // A fractional width checks that a double survives the round trip, not just whole
            // numbers.
            settings.WindowWidth = 1024.5;
            settings.IsNavigationPanePinned = true;

            var reread = new TeacherStudioSettingsService(new AvaloniaSettingsService());

            Assert.Equal("de", reread.Language);
            Assert.Equal(1024.5, reread.WindowWidth);
            Assert.True(reread.IsNavigationPanePinned);
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", programFolder);
        }
    }
}
