/*
 * Mutable data holder with protocol and data-model version numbers, app name and version, device
 * name, and a timestamp. It has no logic of its own.
 */
using System;

namespace DrateTo.TeacherStudio.ServiceInterfaces
{
    public class MetaData
    {
        public int protocolVersion { get; set; }
        public string appVersion { get; set; }
        public int datamodelVersion { get; set; }
        public string deviceName { get; set; }
        public string appName { get; set; }
        public DateTime timestamp { get; set; }
    }
}
