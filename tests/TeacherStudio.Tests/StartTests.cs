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
        var window = new MainWindow();

        Assert.Equal(IoC.GetService<IApplicationInfoService>().GetAppName(), window.Title);
        Assert.IsType<SplashView>(window.Content);
    }
}
