/*
 * Holds shared version numbers for the protocol, data model and settings, plus a fixed holiday
 * update time.
 */
using System;

namespace DrateTo.TeacherStudio.ViewModels
{
    public static class DataConstants
    {
        public static DateTime HolidayUpdateTime = new DateTime(2025, 8, 29);

        public const int ProtocolVersion = 1;

        public const int DataModelVersion = 18;

        public const int LastDataModelVersionWithSkriptMigration = 14;

        public const int SettingsVersion = 7;
    }
}
