using DrateTo.ServiceInterfaces;

namespace DrateTo.Common;

/// <summary>
/// Enums read against numbers kept in the settings.
/// </summary>
public static class EnumList
{
    /// <summary>
    /// The cloud storage a sync runs over, numbered as CloudProvider, whose number
    /// ITeacherStudioSettingsService.CloudProvider keeps.
    /// </summary>
    public enum CloudStorageProvider
    {
        WebDav = (int)CloudProvider.WebDav
    }
}
