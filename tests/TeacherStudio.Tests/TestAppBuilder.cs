using Avalonia;
using Avalonia.Headless;
using DrateTo.TeacherStudio.XamarinForms;
using Xunit;

[assembly: AvaloniaTestApplication(typeof(TeacherStudio.Tests.TestAppBuilder))]
[assembly: AvaloniaTestIsolation(AvaloniaTestIsolationLevel.PerAssembly)]
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TeacherStudio.Tests;

/// <summary>
/// Starts the real App on the headless platform with the registrations Program.Main makes, in a
/// fresh local folder.
/// </summary>
public class TestAppBuilder
{
    public static AppBuilder BuildAvaloniaApp()
    {
        TestFolders.Use();
        Program.RegisterServices();
        XFIoC.Init();
        return AppBuilder.Configure<App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());
    }
}
