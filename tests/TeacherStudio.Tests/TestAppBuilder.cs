using Avalonia;
using Avalonia.Headless;
using DrateTo.TeacherStudio.XamarinForms;
using Xunit;

[assembly: AvaloniaTestApplication(typeof(TeacherStudio.Tests.TestAppBuilder))]
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: AvaloniaTestIsolation(AvaloniaTestIsolationLevel.PerAssembly)]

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
        // Skia draws with the real fonts, the embedded icon font included (the headless stub knows none).
        return AppBuilder.Configure<App>().UseSkia().UseHeadless(new AvaloniaHeadlessPlatformOptions { UseHeadlessDrawing = false })
            .AfterSetup(_ => TestStorageProvider.Register());
    }
}
