using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using DrateTo.ServiceInterfaces;

namespace TeacherStudio.Services;

/// <summary>
/// A machine id that stays the same across starts: derived from the system's machine id
/// (/etc/machine-id) where there is one, otherwise a random id kept in the local folder.
/// </summary>
public class AvaloniaDeviceService : IDeviceService
{
    private static readonly string[] SystemMachineIdFiles = { "/etc/machine-id", "/var/lib/dbus/machine-id" };

    private string? _machineId;

    public string GetMachineId()
    {
        return _machineId ??= ReadSystemMachineId() ?? ReadOrCreateStoredMachineId();
    }

    /// <summary>
    /// The system id is not passed on as it is but hashed together with the program name, so
    /// other programs cannot match it.
    /// </summary>
    private static string? ReadSystemMachineId()
    {
        foreach (var file in SystemMachineIdFiles)
        {
            try
            {
                var id = File.Exists(file) ? File.ReadAllText(file).Trim() : string.Empty;
                if (!string.IsNullOrEmpty(id))
                {
                    var hash = SHA256.HashData(Encoding.UTF8.GetBytes("TeacherStudio:" + id));
                    return new Guid(hash.AsSpan(0, 16)).ToString();
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        return null;
    }

    private static string ReadOrCreateStoredMachineId()
    {
        var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "TeacherStudio");
        var file = Path.Combine(folder, "machine-id");

        if (File.Exists(file))
        {
            var stored = File.ReadAllText(file).Trim();
            if (!string.IsNullOrEmpty(stored))
                return stored;
        }

        Directory.CreateDirectory(folder);
        var id = Guid.NewGuid().ToString();
        File.WriteAllText(file, id);
        return id;
    }
}
