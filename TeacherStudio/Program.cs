/*
 * Starts the desktop program: services are registered first, XFIoC.Init then adds its own, the
 * first argument is stored for App, and Avalonia runs.
 */
using System;
using System.Linq;
using Avalonia;
using DrateTo.TeacherStudio.XamarinForms;

namespace TeacherStudio;

public static partial class Program
{
    [STAThread]
    public static void Main(string[] args)
    {
        RegisterServices();
        XFIoC.Init();
        App.InitialArgs = args.FirstOrDefault();
        BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);
    }

    public static AppBuilder BuildAvaloniaApp()
        => AppBuilder.Configure<App>().UsePlatformDetect().LogToTrace();
}
