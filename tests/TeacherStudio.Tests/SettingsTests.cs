using System;
using DrateTo.TeacherStudio.Services;
using TeacherStudio.Services;
using Xunit;

namespace TeacherStudio.Tests;

public class SettingsTests
{
    [Fact]
    public void ValueSetIsReadBackByANewServiceFromTheFile()
    {
        var programFolder = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        TestFolders.Use();
        try
        {
            var settings = new TeacherStudioSettingsService(new AvaloniaSettingsService());
            settings.Language = "de";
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
