using Avalonia.Headless.XUnit;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using TeacherStudio.Views;
using Xunit;

namespace TeacherStudio.Tests;

public class StartTests
{
    [AvaloniaFact]
    public async System.Threading.Tasks.Task MainWindowShowsTheAppNameAndTheSplashView()
    {
        var window = await TestApp.StartAsync();

        Assert.Equal(IoC.GetService<IApplicationInfoService>().GetAppName(), window.Title);
        Assert.IsType<SplashView>(window.Content);
    }
}
