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
        window.Show();

        Assert.Equal(IoC.GetService<IApplicationInfoService>().GetAppName(), window.Title);
        Assert.IsType<SplashView>(window.Content);
        // The splash leaves before it is loaded, so it doesn't open the database alongside the shared start (TestApp).
        window.Content = null;
    }
}
