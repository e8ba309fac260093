using System;
using System.Reflection;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;

namespace TeacherStudio.Services;

/// <summary>
/// Application facts on the desktop: the name from the localized resources, the version from the
/// program's assembly.
/// </summary>
public class AvaloniaApplicationInfoService : IApplicationInfoService
{
    public string GetAppName()
    {
        return Resources.ApplicationName;
    }

    public string GetApplicationVersion()
    {
        return GetAssemblyVersion(Assembly.GetEntryAssembly() ?? typeof(AvaloniaApplicationInfoService).Assembly);
    }

    public string GetAssemblyVersion(Assembly assembly)
    {
        return assembly.GetName().Version?.ToString(3);
    }

    public string GetDeviceName()
    {
        return Environment.MachineName;
    }

    public bool IsBeta { get; set; }
    public Func<double> GetWidth { get; set; }
}
