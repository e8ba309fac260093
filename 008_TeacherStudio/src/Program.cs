using System;
using System.Linq;
using Avalonia;
using Core.Services;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.Services;
using DrateTo.TeacherStudio.XamarinForms;
using Microsoft.Extensions.DependencyInjection;
using TeacherStudio.Services;

namespace TeacherStudio;

public static class Program
{
    [STAThread]
    public static void Main(string[] args)
    {
        RegisterServices();
        App.InitialArgs = args.FirstOrDefault();
        BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);
    }

    public static AppBuilder BuildAvaloniaApp()
        => AppBuilder.Configure<App>().UsePlatformDetect().LogToTrace();

    /// <summary>
    /// Fills the service container; XFIoC adds the Avalonia services.
    /// </summary>
    public static void RegisterServices()
    {
        if (IoC.IsInitialized)
        {
            return;
        }

        var services = IoC.Services;
        services.AddSingleton<ISettingsService, AvaloniaSettingsService>();
        services.AddSingleton<ITeacherStudioSettingsService, TeacherStudioSettingsService>();
        services.AddSingleton<IApplicationInfoService, AvaloniaApplicationInfoService>();
        services.AddSingleton<IPlatformService, AvaloniaPlatformService>();
        services.AddSingleton<IAutoUpdater, NoAutoUpdater>();

        XFIoC.Init();
    }
}
