using Avalonia.Headless.XUnit;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using TeacherStudio.Views;
using Xunit;

namespace TeacherStudio.Tests;

public class StartTests
{
    [AvaloniaFact]
    public void MainWindowShowsTheAppNameAndTheSplashView()
    {
        // Not shown: a shown window's SplashView opens the database a second time, beside
        // TestApp's window, and the two openings race.
        var window = new MainWindow();

        Assert.Equal(IoC.GetService<IApplicationInfoService>().GetAppName(), window.Title);
        Assert.IsType<SplashView>(window.Content);
    }
}
