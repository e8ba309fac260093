/*
 * Collects app-wide constants: layout widths, seating plan grid size, sync file naming, login
 * scheme names, notification action keys and website links. Most are const and are compiled into
 * callers. The dates, the seating plan sizes and FileOpenPickerMutex are static fields instead, so
 * one value is shared across the process and can change at run time.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace DrateTo.TeacherStudio.ViewModels
{
    public static class GlobalConstants
    {
        public static DateTime AdValidFrom = new DateTime(2016, 5, 1);
        public static DateTime AdValidUntil = new DateTime(2016, 5, 31);
        public static DateTime BetaTimeBomb = new DateTime(2017, 09, 30);
        /// <summary>
        /// Has the same value as RandomFileNameSeparator, but the two are separate constants, so
        /// changing one leaves the other as it is.
        /// </summary>
        public const string SplitString = "___";
        public const string NotGradedString = "-";
        public const int NarrowWidth = 800;
        public const int CollapseTabWidth = 1000;
        /// <summary>
        /// Static and not readonly, so these 10 by 10 grid sizes can be reassigned at run time and
        /// every reader sees the change.
        /// </summary>
        public static int SeatingPlanColumns = 10;
        public static int SeatingPlanRows = 10;
        /// <summary>
        /// These shell widths are doubles, unlike the int widths above.
        /// </summary>
        public const double ShellModeDesktopWidth = 800;
        public const double ShellModeAndroidDesktopWidth = 800;
        public const double ShellModeTabletWidth = 450;
        public const double ShellModePhoneWidth = 320;
        public const int AvatarSize = 140;

        public const string SyncFileExtension = ".tssync";
        public const string SyncFilePrefix = "teacherstudio-sync-";
        public const string MicrosoftLoginProtocol = "msftlogin";
        public const string GoogleAuthorizeUri = "https://accounts.google.com/o/oauth2/v2/auth";
        public const string GoogleLoginProtocol = "teacherstudioplus.ggllogin";
        public const string MicrosoftAuthDataScheme = "teacherstudioplus";

        /// <summary>
        /// Starts with a count of 1, so only one caller holds it at a time; each Wait must be
        /// matched by a Release, or later callers block.
        /// </summary>
        public static SemaphoreSlim FileOpenPickerMutex = new SemaphoreSlim(1);

        public const string RandomFileNameSeparator = "___";

        public const string SecondaryCourseTileIdPrefix = "SecondaryCourseTile";
        public const string CredentialLockerName = "TeacherStudio Credentials";
        public const string SupportEmail = "support@product-site.example";
        public const string SupportSubject = "TeacherStudio-Feedback";

        public const string NotificationActionId = "action";
        public const string NotificationActionDownload = "download";
        public const string NotificationActionShowContactInfo = "contactinfo";
        public const string NotificationActionShowContactInfoInCourse = "contactinfocourse";
        public const string NotificationActionIdStudent = "student";
        public const string NotificationActionIdCourse = "course";
        public const string NotificationActionIdView = "view";

        public const string EulaUrl = "https://product-site.example/eula/";
        public const string EulaUrlEn =
            "http://product-site.example/end-user-license-agreement-englisch/";
        public const string PrivacyPolicyUrl = "https://product-site.example/datenschutzerklaerung/";
        public const string PrivacyPolicyUrlEn = "http://product-site.example/privacy-policy/";
        public const string TeacherStudioStoreWebsiteUrl = "https://product-site.example/kaufen";
        public const string TeacherStudioSaleWebsiteUrl =
            "https://product-site.example/teacherstudio-plus-mit-rabatt-fuer-bestandskunden/";
    }
}
