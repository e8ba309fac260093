using System;
using System.Reflection;

namespace DrateTo.ServiceInterfaces
{
    public interface IApplicationInfoService
    {
        string GetAppName();
        string GetApplicationVersion();
        string GetAssemblyVersion(Assembly assembly);
        string GetDeviceName();
        bool IsBeta { get; set; }
        /// <summary>
        /// Set by the main view, which knows its current width.
        /// </summary>
        Func<double> GetWidth { get; set; }
    }
}
