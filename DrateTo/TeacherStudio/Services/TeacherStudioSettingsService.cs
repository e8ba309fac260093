/*
 * Exposes the app's stored preferences and state flags as typed properties, each backed by one
 * entry in the injected ISettingsService. Every getter asks the service for its value and passes a
 * hard-coded default, which is returned while nothing is stored. Every persisted setter writes
 * through at once: AddOrUpdateValue, then Save, with no caching or batching in this class. The two
 * WebDav in-memory credential properties are the only values held on the object itself.
 * WebDavServerUrl reworks its stored text on read, and two helper methods derive a calendar id
 * array and a rounding enum from other properties.
 */
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System;
using System.Linq;

namespace DrateTo.TeacherStudio.Services
{
    /// <summary>
    /// Besides the service reference, the only state kept here is two auto-properties. Any other
    /// instance built over the same service reads and writes the same underlying entries.
    /// </summary>
    public class TeacherStudioSettingsService : ITeacherStudioSettingsService
    {
        /// <summary>
        /// Assigned only in the constructor. Every persisted property and both helper methods go
        /// through it, so it must be set before any member is touched.
        /// </summary>
        private ISettingsService _settingsService;

        /// <summary>
        /// There is no null check here. A null argument goes unnoticed until the first access to a
        /// persisted property, which then throws NullReferenceException.
        /// </summary>
        public TeacherStudioSettingsService(ISettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        public bool ShowStudentsLastNameFirst
        {
            // The lambda refers back to this property itself, so the service is handed the
            // property rather than its current value. Running it as a plain delegate inside this
            // getter would call the getter again. Unset reads as false.
            get => _settingsService.GetValueOrDefault<bool>(() => ShowStudentsLastNameFirst, false);
            set
            {
                // Every setter in this class repeats this two-step order: update the entry, then
                // Save immediately. Setting five properties in a row therefore saves five times.
                // The stored value is not compared first, so writing an unchanged value still
                // triggers a Save.
                _settingsService.AddOrUpdateValue(() => ShowStudentsLastNameFirst, value);
                _settingsService.Save();
            }
        }

        public bool IsNavigationPanePinned
        {
            // Reads the stored flag each time it is asked. It falls back to false while the
            // service holds nothing for it.
            get => _settingsService.GetValueOrDefault<bool>(() => IsNavigationPanePinned, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => IsNavigationPanePinned, value);
                _settingsService.Save();
            }
        }

        public string CurrentVersion
        {
            // Falls back to string.Empty, so a caller cannot tell an entry that was never written
            // from one stored as empty.
            get => _settingsService.GetValueOrDefault<string>(() => CurrentVersion, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => CurrentVersion, value);
                _settingsService.Save();
            }
        }

        public string Language
        {
            // Like the other string settings, this reads as string.Empty until a value is written.
            // It is not checked against any list of allowed values.
            get => _settingsService.GetValueOrDefault<string>(() => Language, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => Language, value);
                _settingsService.Save();
            }
        }

        public int NextCourseColor
        {
            // Falls back to 0. The setter stores whatever int it is given, with no wrap-around or
            // upper bound applied here.
            get => _settingsService.GetValueOrDefault<int>(() => NextCourseColor, 0);
            set
            {
                _settingsService.AddOrUpdateValue(() => NextCourseColor, value);
                _settingsService.Save();
            }
        }

        public int CalendarMode
        {
            // This is one of the few int settings whose default is not 0. An unset store reads as
            // 1 here.
            get => _settingsService.GetValueOrDefault<int>(() => CalendarMode, 1);
            set
            {
                _settingsService.AddOrUpdateValue(() => CalendarMode, value);
                _settingsService.Save();
            }
        }
        public bool DemoDataDeleted
        {
            // Unset reads as false. Writing true persists it at once through the setter's Save.
            get => _settingsService.GetValueOrDefault<bool>(() => DemoDataDeleted, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => DemoDataDeleted, value);
                _settingsService.Save();
            }
        }
        public bool HideCourses
        {
            // Unlike most flags here, this one defaults to true, so a fresh store reports true.
            // Once false has been written, the stored false wins over the default on every later
            // read.
            get => _settingsService.GetValueOrDefault<bool>(() => HideCourses, true);
            set
            {
                _settingsService.AddOrUpdateValue(() => HideCourses, value);
                _settingsService.Save();
            }
        }

        public bool AndroidLegacySettingsUpdateRun
        {
            // Falls back to false while nothing is stored. Nothing in this class sets it, so it
            // changes only when a caller writes it.
            get => _settingsService.GetValueOrDefault<bool>(() => AndroidLegacySettingsUpdateRun, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => AndroidLegacySettingsUpdateRun, value);
                _settingsService.Save();
            }
        }

        public bool CheckForHolidaysPerformed
        {
            // Unset reads as false. This class only stores the flag; it does no holiday checking
            // itself.
            get => _settingsService.GetValueOrDefault<bool>(() => CheckForHolidaysPerformed, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => CheckForHolidaysPerformed, value);
                _settingsService.Save();
            }
        }

        public string BackupPassword
        {
            // Stored and returned as given, like any other string entry. It falls back to
            // string.Empty.
            get => _settingsService.GetValueOrDefault<string>(() => BackupPassword, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => BackupPassword, value);
                _settingsService.Save();
            }
        }

        public string BackupPassword2
        {
            // This is a separate entry from BackupPassword. Writing one leaves the other
            // untouched, and no relation between the two is enforced here.
            get => _settingsService.GetValueOrDefault<string>(() => BackupPassword2, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => BackupPassword2, value);
                _settingsService.Save();
            }
        }

        public string LoginPassword
        {
            // Plain string entry with a string.Empty fallback. It is read fresh from the service
            // on every access.
            get => _settingsService.GetValueOrDefault<string>(() => LoginPassword, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => LoginPassword, value);
                _settingsService.Save();
            }
        }

        public string LoginPassword2
        {
            // Independent of LoginPassword. Each has its own entry, and neither setter updates the
            // other.
            get => _settingsService.GetValueOrDefault<string>(() => LoginPassword2, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => LoginPassword2, value);
                _settingsService.Save();
            }
        }

        public bool ProtectStartup
        {
            // Unset reads as false. This class stores the flag and nothing else consults it within
            // this class.
            get => _settingsService.GetValueOrDefault<bool>(() => ProtectStartup, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => ProtectStartup, value);
                _settingsService.Save();
            }
        }

        public bool SortByFirstName
        {
            // This flag and SortByIdFirst are independent. Both can be true at once, and this
            // class does not reconcile them.
            get => _settingsService.GetValueOrDefault<bool>(() => SortByFirstName, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => SortByFirstName, value);
                _settingsService.Save();
            }
        }

        public bool SortByIdFirst
        {
            // Falls back to false. Its value is stored separately from SortByFirstName.
            get => _settingsService.GetValueOrDefault<bool>(() => SortByIdFirst, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => SortByIdFirst, value);
                _settingsService.Save();
            }
        }

        public bool ShowStudentsPictures
        {
            // Defaults to true, so a fresh store reports pictures as shown until false is written.
            get => _settingsService.GetValueOrDefault<bool>(() => ShowStudentsPictures, true);
            set
            {
                _settingsService.AddOrUpdateValue(() => ShowStudentsPictures, value);
                _settingsService.Save();
            }
        }

        public bool PicturesOptimized
        {
            // Unset reads as false. The setter saves on every assignment.
            get => _settingsService.GetValueOrDefault<bool>(() => PicturesOptimized, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => PicturesOptimized, value);
                _settingsService.Save();
            }
        }

        public string SeenUpdateHistoryVersion
        {
            // Kept in its own entry, apart from CurrentVersion. Both fall back to string.Empty,
            // and this class never compares them.
            get => _settingsService.GetValueOrDefault<string>(() => SeenUpdateHistoryVersion, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => SeenUpdateHistoryVersion, value);
                _settingsService.Save();
            }
        }

        public int CloudProvider
        {
            // Stored as a raw int with 0 as the fallback. No conversion to an enum or range check
            // happens here, so any int written is kept.
            get => _settingsService.GetValueOrDefault<int>(() => CloudProvider, 0);
            set
            {
                _settingsService.AddOrUpdateValue(() => CloudProvider, value);
                _settingsService.Save();
            }
        }

        public int OneNoteProvider
        {
            // Separate from CloudProvider, though it works the same way: an int entry defaulting
            // to 0, stored without validation.
            get => _settingsService.GetValueOrDefault<int>(() => OneNoteProvider, 0);
            set
            {
                _settingsService.AddOrUpdateValue(() => OneNoteProvider, value);
                _settingsService.Save();
            }
        }

        public string SyncPassword
        {
            // String entry with a string.Empty fallback, stored exactly as assigned.
            get => _settingsService.GetValueOrDefault<string>(() => SyncPassword, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => SyncPassword, value);
                _settingsService.Save();
            }
        }

        public string SyncPassword2
        {
            // Independent of SyncPassword. Each setter writes and saves only its own entry.
            get => _settingsService.GetValueOrDefault<string>(() => SyncPassword2, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => SyncPassword2, value);
                _settingsService.Save();
            }
        }

        public string Id
        {
            // Falls back to string.Empty. Nothing in this class generates or assigns it.
            get => _settingsService.GetValueOrDefault<string>(() => Id, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => Id, value);
                _settingsService.Save();
            }
        }


        public string RefreshToken
        {
            // This is the first of three separate token entries (RefreshToken,
            // OneNoteRefreshToken, CalendarRefreshToken). Writing one leaves the others unchanged.
            get => _settingsService.GetValueOrDefault<string>(() => RefreshToken, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => RefreshToken, value);
                _settingsService.Save();
            }
        }

        public string OneNoteRefreshToken
        {
            // Has its own entry, separate from RefreshToken, and reads string.Empty until it is
            // set.
            get => _settingsService.GetValueOrDefault<string>(() => OneNoteRefreshToken, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => OneNoteRefreshToken, value);
                _settingsService.Save();
            }
        }

        public string CalendarRefreshToken
        {
            // Third independent token entry. Clearing it requires writing a value explicitly,
            // because nothing here removes entries.
            get => _settingsService.GetValueOrDefault<string>(() => CalendarRefreshToken, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => CalendarRefreshToken, value);
                _settingsService.Save();
            }
        }

        public string OneDriveServiceResourceId
        {
            // String entry with a string.Empty fallback. It is paired by name only with
            // OneDriveServiceEndpointUri, and nothing ties their values together.
            get => _settingsService.GetValueOrDefault<string>(() => OneDriveServiceResourceId, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => OneDriveServiceResourceId, value);
                _settingsService.Save();
            }
        }

        public string OneDriveServiceEndpointUri
        {
            // Read back exactly as stored. Unlike WebDavServerUrl, this getter does no
            // post-processing of the text.
            get => _settingsService.GetValueOrDefault<string>(() => OneDriveServiceEndpointUri, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => OneDriveServiceEndpointUri, value);
                _settingsService.Save();
            }
        }

        public string OneNoteServiceResourceId
        {
            // Same pattern as the OneDrive resource id, but in its own entry.
            get => _settingsService.GetValueOrDefault<string>(() => OneNoteServiceResourceId, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => OneNoteServiceResourceId, value);
                _settingsService.Save();
            }
        }

        public string OneNoteServiceEndpointUri
        {
            // Returned as stored, falling back to string.Empty.
            get => _settingsService.GetValueOrDefault<string>(() => OneNoteServiceEndpointUri, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => OneNoteServiceEndpointUri, value);
                _settingsService.Save();
            }
        }


        public DateTime LastSyncDate
        {
            // default(DateTime) is DateTime.MinValue, so callers can compare against MinValue to
            // detect that no sync time was ever stored.
            get => _settingsService.GetValueOrDefault<DateTime>(() => LastSyncDate, default(DateTime));
            set
            {
                _settingsService.AddOrUpdateValue(() => LastSyncDate, value);
                _settingsService.Save();
            }
        }

        public DateTime LastAutomaticBackup
        {
            // Falls back to DateTime.MinValue until the first write.
            get => _settingsService.GetValueOrDefault<DateTime>(() => LastAutomaticBackup, default(DateTime));
            set
            {
                _settingsService.AddOrUpdateValue(() => LastAutomaticBackup, value);
                _settingsService.Save();
            }
        }

        public DateTime LastAutomaticBackupReminder
        {
            // Unlike the other dates, the fallback is DateTime.Today, evaluated on each read. An
            // unset entry therefore reads as the current local date at midnight and moves forward
            // day by day until a value is written.
            get => _settingsService.GetValueOrDefault<DateTime>(() => LastAutomaticBackupReminder, DateTime.Today);
            set
            {
                _settingsService.AddOrUpdateValue(() => LastAutomaticBackupReminder, value);
                _settingsService.Save();
            }
        }

        public int DataModelVersion
        {
            // Falls back to 0. The setter stores any int without checking that it only increases.
            get => _settingsService.GetValueOrDefault<int>(() => DataModelVersion, 0);
            set
            {
                _settingsService.AddOrUpdateValue(() => DataModelVersion, value);
                _settingsService.Save();
            }
        }

        public string Holiday
        {
            // String entry falling back to string.Empty. How its content is formatted is left to
            // callers.
            get => _settingsService.GetValueOrDefault<string>(() => Holiday, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => Holiday, value);
                _settingsService.Save();
            }
        }

        public bool ShowAllGrades
        {
            // Unset reads as false.
            get => _settingsService.GetValueOrDefault<bool>(() => ShowAllGrades, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => ShowAllGrades, value);
                _settingsService.Save();
            }
        }

        public long ChecklistFilterTimeSpan
        {
            // No type argument is given here. T is inferred as long from the lambda and the 0L
            // literal, so the entry is read as a long.
            get => _settingsService.GetValueOrDefault(() => ChecklistFilterTimeSpan, 0L);
            set
            {
                _settingsService.AddOrUpdateValue(() => ChecklistFilterTimeSpan, value);
                _settingsService.Save();
            }
        }

        public int ScheduleWorkStartHour
        {
            // Falls back to 7, and ScheduleWorkEndHour falls back to 18. Neither setter checks the
            // 0 to 23 range or that start stays below end, so an inverted pair can be stored.
            get => _settingsService.GetValueOrDefault<int>(() => ScheduleWorkStartHour, 7);
            set
            {
                _settingsService.AddOrUpdateValue(() => ScheduleWorkStartHour, value);
                _settingsService.Save();
            }
        }

        public int ScheduleWorkEndHour
        {
            // Falls back to 18 and is stored independently of the start hour.
            get => _settingsService.GetValueOrDefault<int>(() => ScheduleWorkEndHour, 18);
            set
            {
                _settingsService.AddOrUpdateValue(() => ScheduleWorkEndHour, value);
                _settingsService.Save();
            }
        }


        public bool AttachDebugLogs
        {
            // Defaults to true, so debug logs count as attached on a fresh store until false is
            // written.
            get => _settingsService.GetValueOrDefault<bool>(() => AttachDebugLogs, true);
            set
            {
                _settingsService.AddOrUpdateValue(() => AttachDebugLogs, value);
                _settingsService.Save();
            }
        }

        public bool SendDebugLogOfferActive
        {
            // Also defaults to true. It is separate from AttachDebugLogs, and neither setter
            // changes the other.
            get => _settingsService.GetValueOrDefault<bool>(() => SendDebugLogOfferActive, true);
            set
            {
                _settingsService.AddOrUpdateValue(() => SendDebugLogOfferActive, value);
                _settingsService.Save();
            }
        }

        public int SettingsVersion
        {
            // Falls back to 0. This is a distinct entry from DataModelVersion, though both are
            // plain ints.
            get => _settingsService.GetValueOrDefault<int>(() => SettingsVersion, 0);
            set
            {
                _settingsService.AddOrUpdateValue(() => SettingsVersion, value);
                _settingsService.Save();
            }
        }


        public bool LicenseUnlimitedCoursesActive
        {
            // Unset reads as false. Writing it here only stores the flag; nothing in this class
            // checks it against the license fields.
            get => _settingsService.GetValueOrDefault<bool>(() => LicenseUnlimitedCoursesActive, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => LicenseUnlimitedCoursesActive, value);
                _settingsService.Save();
            }
        }

        public bool NavigateToCurrentLesson
        {
            // Falls back to false and saves on every write.
            get => _settingsService.GetValueOrDefault<bool>(() => NavigateToCurrentLesson, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => NavigateToCurrentLesson, value);
                _settingsService.Save();
            }
        }

        public bool ExcelCourseExportIncludeCourseBook
        {
            // The Excel export include flags that follow all default to false, so a fresh store
            // has every section off. Each flag is an independent entry.
            get => _settingsService.GetValueOrDefault<bool>(() => ExcelCourseExportIncludeCourseBook, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => ExcelCourseExportIncludeCourseBook, value);
                _settingsService.Save();
            }
        }
        public bool ExcelCourseExportIncludeAttendance
        {
            // Independent export flag with a false default.
            get => _settingsService.GetValueOrDefault<bool>(() => ExcelCourseExportIncludeAttendance, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => ExcelCourseExportIncludeAttendance, value);
                _settingsService.Save();
            }
        }
        public bool ExcelCourseExportIncludeContactList
        {
            // Independent export flag with a false default, saved on every write.
            get => _settingsService.GetValueOrDefault<bool>(() => ExcelCourseExportIncludeContactList, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => ExcelCourseExportIncludeContactList, value);
                _settingsService.Save();
            }
        }
        public bool ExcelCourseExportIncludeSeparateStudents
        {
            // Same pattern: false until written, stored on its own.
            get => _settingsService.GetValueOrDefault<bool>(() => ExcelCourseExportIncludeSeparateStudents, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => ExcelCourseExportIncludeSeparateStudents, value);
                _settingsService.Save();
            }
        }
        public bool ExcelCourseExportIncludeLessonPlan
        {
            // Same pattern as the other export include flags.
            get => _settingsService.GetValueOrDefault<bool>(() => ExcelCourseExportIncludeLessonPlan, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => ExcelCourseExportIncludeLessonPlan, value);
                _settingsService.Save();
            }
        }
        public bool ShowSeatingPlan
        {
            // Unset reads as false.
            get => _settingsService.GetValueOrDefault<bool>(() => ShowSeatingPlan, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => ShowSeatingPlan, value);
                _settingsService.Save();
            }
        }
        public bool UseCsvExport
        {
            // Falls back to false. Nothing in this class ties it to the Excel export flags.
            get => _settingsService.GetValueOrDefault<bool>(() => UseCsvExport, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => UseCsvExport, value);
                _settingsService.Save();
            }
        }
        public bool NewScheduleMigrationDone
        {
            // Unset reads as false. The flag is only stored here; no migration logic runs in this
            // class.
            get => _settingsService.GetValueOrDefault<bool>(() => NewScheduleMigrationDone, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => NewScheduleMigrationDone, value);
                _settingsService.Save();
            }
        }
        public int GradeCalculationBehavior
        {
            // Raw int with a 0 fallback, stored without a range check.
            get => _settingsService.GetValueOrDefault<int>(() => GradeCalculationBehavior, 0);
            set
            {
                _settingsService.AddOrUpdateValue(() => GradeCalculationBehavior, value);
                _settingsService.Save();
            }
        }
        public DateTime LastHolidayUpdate
        {
            // Falls back to DateTime.MinValue until a value is written.
            get => _settingsService.GetValueOrDefault<DateTime>(() => LastHolidayUpdate, default(DateTime));
            set
            {
                _settingsService.AddOrUpdateValue(() => LastHolidayUpdate, value);
                _settingsService.Save();
            }
        }

        public bool ExcelCourseExportIncludeGradesOverview
        {
            // Another independent export flag defaulting to false.
            get => _settingsService.GetValueOrDefault<bool>(() => ExcelCourseExportIncludeGradesOverview, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => ExcelCourseExportIncludeGradesOverview, value);
                _settingsService.Save();
            }
        }

        public bool ExcelCourseExportIncludeGradesAndCategoriesOverview
        {
            // Kept apart from ExcelCourseExportIncludeGradesOverview. Enabling one does not enable
            // the other.
            get => _settingsService.GetValueOrDefault<bool>(() => ExcelCourseExportIncludeGradesAndCategoriesOverview, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => ExcelCourseExportIncludeGradesAndCategoriesOverview, value);
                _settingsService.Save();
            }
        }
        public bool ExcelCourseExportIncludeRealGrades
        {
            // Independent export flag, false by default.
            get => _settingsService.GetValueOrDefault<bool>(() => ExcelCourseExportIncludeRealGrades, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => ExcelCourseExportIncludeRealGrades, value);
                _settingsService.Save();
            }
        }

        public bool ExcelExportGradesAndCategoriesUseColor
        {
            // Falls back to false. It is stored separately from the include flags above.
            get => _settingsService.GetValueOrDefault<bool>(() => ExcelExportGradesAndCategoriesUseColor, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => ExcelExportGradesAndCategoriesUseColor, value);
                _settingsService.Save();
            }
        }

        public string LastSelectedOneNoteNotebookId
        {
            // String id falling back to string.Empty. This class does not check that the notebook
            // it names exists.
            get => _settingsService.GetValueOrDefault<string>(() => LastSelectedOneNoteNotebookId, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => LastSelectedOneNoteNotebookId, value);
                _settingsService.Save();
            }
        }

        public int GenderSortingStrategy
        {
            // Int entry falling back to 0, stored as given.
            get => _settingsService.GetValueOrDefault<int>(() => GenderSortingStrategy, 0);
            set
            {
                _settingsService.AddOrUpdateValue(() => GenderSortingStrategy, value);
                _settingsService.Save();
            }
        }
        public int SeatingPlanLayout
        {
            // Int entry falling back to 0, with no range check on write.
            get => _settingsService.GetValueOrDefault<int>(() => SeatingPlanLayout, 0);
            set
            {
                _settingsService.AddOrUpdateValue(() => SeatingPlanLayout, value);
                _settingsService.Save();
            }
        }

        public bool SeatingPlanShowNames
        {
            // Defaults to true, so names count as shown on a fresh store.
            get => _settingsService.GetValueOrDefault<bool>(() => SeatingPlanShowNames, true);
            set
            {
                _settingsService.AddOrUpdateValue(() => SeatingPlanShowNames, value);
                _settingsService.Save();
            }
        }
        public bool UseAndroidPopupAnimations
        {
            // Defaults to true until false is stored.
            get => _settingsService.GetValueOrDefault<bool>(() => UseAndroidPopupAnimations, true);
            set
            {
                _settingsService.AddOrUpdateValue(() => UseAndroidPopupAnimations, value);
                _settingsService.Save();
            }
        }

        public bool OneNoteTextPivotItemIsActive
        {
            // Defaults to true until false is stored.
            get => _settingsService.GetValueOrDefault<bool>(() => OneNoteTextPivotItemIsActive, true);
            set
            {
                _settingsService.AddOrUpdateValue(() => OneNoteTextPivotItemIsActive, value);
                _settingsService.Save();
            }
        }

        public bool HideDoneChecklistEntries
        {
            // Falls back to false.
            get => _settingsService.GetValueOrDefault<bool>(() => HideDoneChecklistEntries, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => HideDoneChecklistEntries, value);
                _settingsService.Save();
            }
        }

        public bool ShowBirthdayNotifications
        {
            // Defaults to true, so notifications count as on until false is written.
            get => _settingsService.GetValueOrDefault<bool>(() => ShowBirthdayNotifications, true);
            set
            {
                _settingsService.AddOrUpdateValue(() => ShowBirthdayNotifications, value);
                _settingsService.Save();
            }
        }

        public int LastSelectedLessonDurationMinutes
        {
            // This entry and LastSelectedLessonDuration are kept separately, with different
            // fallbacks (0 here, 2 there). Writing one does not update the other.
            get => _settingsService.GetValueOrDefault<int>(() => LastSelectedLessonDurationMinutes, 0);
            set
            {
                _settingsService.AddOrUpdateValue(() => LastSelectedLessonDurationMinutes, value);
                _settingsService.Save();
            }
        }

        public int LastSelectedLessonDuration
        {
            // Falls back to 2. It is stored independently of LastSelectedLessonDurationMinutes.
            get => _settingsService.GetValueOrDefault<int>(() => LastSelectedLessonDuration, 2);
            set
            {
                _settingsService.AddOrUpdateValue(() => LastSelectedLessonDuration, value);
                _settingsService.Save();
            }
        }

        public bool CheckForNewerOnlineBackup
        {
            // Unset reads as false.
            get => _settingsService.GetValueOrDefault<bool>(() => CheckForNewerOnlineBackup, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => CheckForNewerOnlineBackup, value);
                _settingsService.Save();
            }
        }

        public bool CheckForUnexcusedAbsence
        {
            // This is the first of four independent check flags (absence, lateness, homework,
            // material), each falling back to false.
            get => _settingsService.GetValueOrDefault<bool>(() => CheckForUnexcusedAbsence, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => CheckForUnexcusedAbsence, value);
                _settingsService.Save();
            }
        }

        public bool CheckForUnexcusedLateness
        {
            // Independent check flag, false by default.
            get => _settingsService.GetValueOrDefault<bool>(() => CheckForUnexcusedLateness, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => CheckForUnexcusedLateness, value);
                _settingsService.Save();
            }
        }

        public bool CheckForNoHomework
        {
            // Independent check flag, false by default.
            get => _settingsService.GetValueOrDefault<bool>(() => CheckForNoHomework, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => CheckForNoHomework, value);
                _settingsService.Save();
            }
        }

        public bool CheckForNoMaterial
        {
            // Independent check flag, false by default.
            get => _settingsService.GetValueOrDefault<bool>(() => CheckForNoMaterial, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => CheckForNoMaterial, value);
                _settingsService.Save();
            }
        }

        public bool FavorStudentsWhenRounding
        {
            // GetRoundingBehavior reads this flag on every call. Writing true here makes the next
            // GetRoundingBehavior call return RealPreferBetterGrade, with no other step needed.
            get => _settingsService.GetValueOrDefault<bool>(() => FavorStudentsWhenRounding, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => FavorStudentsWhenRounding, value);
                _settingsService.Save();
            }
        }
        public bool ShowGradesTable
        {
            // Falls back to false.
            get => _settingsService.GetValueOrDefault<bool>(() => ShowGradesTable, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => ShowGradesTable, value);
                _settingsService.Save();
            }
        }

        public bool IsAutomaticDailyBackupActive
        {
            // Defaults to true, while the three backup folder entries below default to
            // string.Empty. A fresh store therefore reports the backup as active with no folder
            // stored.
            get => _settingsService.GetValueOrDefault<bool>(() => IsAutomaticDailyBackupActive, true);
            set
            {
                _settingsService.AddOrUpdateValue(() => IsAutomaticDailyBackupActive, value);
                _settingsService.Save();
            }
        }

        public string AutomaticDailyBackupFolderName
        {
            // String entry falling back to string.Empty. It is stored separately from the path and
            // the token.
            get => _settingsService.GetValueOrDefault<string>(() => AutomaticDailyBackupFolderName, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => AutomaticDailyBackupFolderName, value);
                _settingsService.Save();
            }
        }

        public string AutomaticDailyBackupFolderPath
        {
            // Returned exactly as stored. No path normalisation is done here.
            get => _settingsService.GetValueOrDefault<string>(() => AutomaticDailyBackupFolderPath, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => AutomaticDailyBackupFolderPath, value);
                _settingsService.Save();
            }
        }

        public string AutomaticDailyBackupFolderToken
        {
            // Falls back to string.Empty. It is independent of the folder name and path entries.
            get => _settingsService.GetValueOrDefault<string>(() => AutomaticDailyBackupFolderToken, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => AutomaticDailyBackupFolderToken, value);
                _settingsService.Save();
            }
        }

        public float SeatingPlanAttendanceZoomFactor
        {
            // Float fallback of 1.0F. The setter stores any float, including zero or negative
            // values, without clamping.
            get => _settingsService.GetValueOrDefault<float>(() => SeatingPlanAttendanceZoomFactor, 1.0F);
            set
            {
                _settingsService.AddOrUpdateValue(() => SeatingPlanAttendanceZoomFactor, value);
                _settingsService.Save();
            }
        }

        public float SeatingPlanGradesZoomFactor
        {
            // Separate zoom entry from the attendance one, with the same 1.0F fallback and no
            // clamping.
            get => _settingsService.GetValueOrDefault<float>(() => SeatingPlanGradesZoomFactor, 1.0F);
            set
            {
                _settingsService.AddOrUpdateValue(() => SeatingPlanGradesZoomFactor, value);
                _settingsService.Save();
            }
        }

        public int CalendarProvider
        {
            // Int entry falling back to 0, like CloudProvider and OneNoteProvider. It is stored as
            // a raw number.
            get => _settingsService.GetValueOrDefault<int>(() => CalendarProvider, 0);
            set
            {
                _settingsService.AddOrUpdateValue(() => CalendarProvider, value);
                _settingsService.Save();
            }
        }

        public int OAuthLoginCause
        {
            // Int entry falling back to 0. Because it is saved immediately, it outlasts this
            // instance.
            get => _settingsService.GetValueOrDefault<int>(() => OAuthLoginCause, 0);
            set
            {
                _settingsService.AddOrUpdateValue(() => OAuthLoginCause, value);
                _settingsService.Save();
            }
        }

        public string OAuthLoginState
        {
            // Persisted like the other strings, so a value written here is still readable from a
            // new instance over the same service.
            get => _settingsService.GetValueOrDefault<string>(() => OAuthLoginState, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => OAuthLoginState, value);
                _settingsService.Save();
            }
        }
        public string OAuthLoginCodeVerifier
        {
            // Persisted the same way as OAuthLoginState, falling back to string.Empty.
            get => _settingsService.GetValueOrDefault<string>(() => OAuthLoginCodeVerifier, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => OAuthLoginCodeVerifier, value);
                _settingsService.Save();
            }
        }

        public string Calendars
        {
            // Holds calendar ids joined by '|', which GetCalendarIds splits. The setter stores the
            // text raw, so to round-trip, ids must be joined with '|' and must not contain '|'
            // themselves.
            get => _settingsService.GetValueOrDefault<string>(() => Calendars, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => Calendars, value);
                _settingsService.Save();
            }
        }

        public int LastSelectedGradingCategoryId
        {
            // Falls back to 0 and is stored without checking that such a category exists.
            get => _settingsService.GetValueOrDefault<int>(() => LastSelectedGradingCategoryId, 0);
            set
            {
                _settingsService.AddOrUpdateValue(() => LastSelectedGradingCategoryId, value);
                _settingsService.Save();
            }
        }

        public float ScheduleZoomFactor
        {
            // Float fallback of 1.0F, stored without clamping.
            get => _settingsService.GetValueOrDefault<float>(() => ScheduleZoomFactor, 1.0F);
            set
            {
                _settingsService.AddOrUpdateValue(() => ScheduleZoomFactor, value);
                _settingsService.Save();
            }
        }

        public bool OpenLessonsOnMouseClickDirectly
        {
            // Defaults to true until false is stored.
            get => _settingsService.GetValueOrDefault<bool>(() => OpenLessonsOnMouseClickDirectly, true);
            set
            {
                _settingsService.AddOrUpdateValue(() => OpenLessonsOnMouseClickDirectly, value);
                _settingsService.Save();
            }
        }

        public string WebDavServerUrl
        {
            // Reading and writing are not symmetric. The getter passes any non-empty stored text
            // through Append("/"), while the setter stores the raw value. A value read and then
            // written back is stored in its processed form, and the next read processes it again.
            get
            {
                // The type argument is inferred as string from the lambda and the string.Empty
                // fallback.
                string url = _settingsService.GetValueOrDefault(() => WebDavServerUrl, string.Empty);
                // IsNullOrEmpty covers both a stored null and an empty string, so either case
                // takes the else branch.
                if (!string.IsNullOrEmpty(url))
                {
                    return url.Append("/");
                }
                else
                {
                    // Returns string.Empty rather than the stored value, so this getter never
                    // returns null.
                    return string.Empty;
                }
            }
            set
            {
                // Stores the value exactly as given, without the read-side Append.
                _settingsService.AddOrUpdateValue(() => WebDavServerUrl, value);
                _settingsService.Save();
            }
        }

        public string WebDavUsername
        {
            // Plain string entry falling back to string.Empty. It is saved regardless of
            // DontSaveCredentials.
            get => _settingsService.GetValueOrDefault(() => WebDavUsername, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => WebDavUsername, value);
                _settingsService.Save();
            }
        }

        public string WebDavPassword
        {
            // Saved on every write like the username, whatever DontSaveCredentials holds.
            get => _settingsService.GetValueOrDefault(() => WebDavPassword, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => WebDavPassword, value);
                _settingsService.Save();
            }
        }

        /// <summary>
        /// A plain auto-property: it is never passed to the settings service, starts as null (not
        /// string.Empty), and is gone once this instance is.
        /// </summary>
        public string WebDavInMemoryUsername { get; set; }

        /// <summary>
        /// Held only on this object, like WebDavInMemoryUsername, and null until assigned.
        /// </summary>
        public string WebDavInMemoryPassword { get; set; }

        public bool DontSaveCredentials
        {
            // The persisted WebDav setters above do not consult this flag, so any choice between
            // the stored and in-memory credentials is made by callers.
            get => _settingsService.GetValueOrDefault(() => DontSaveCredentials, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => DontSaveCredentials, value);
                _settingsService.Save();
            }
        }

        public bool DatabaseHasBeenDeleted
        {
            // Falls back to false. This class only stores the flag and deletes nothing itself.
            get => _settingsService.GetValueOrDefault(() => DatabaseHasBeenDeleted, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => DatabaseHasBeenDeleted, value);
                _settingsService.Save();
            }
        }

        public bool AllowDeleteDatabase
        {
            // Unset reads as false. It is stored independently of DatabaseHasBeenDeleted.
            get => _settingsService.GetValueOrDefault(() => AllowDeleteDatabase, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => AllowDeleteDatabase, value);
                _settingsService.Save();
            }
        }

        public bool DeleteLocalDataAfterUpload
        {
            // Falls back to false. This is a stored flag only, with no deletion done here.
            get => _settingsService.GetValueOrDefault(() => DeleteLocalDataAfterUpload, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => DeleteLocalDataAfterUpload, value);
                _settingsService.Save();
            }
        }

        public bool IgnoreWebDavCertificateErrors
        {
            // Falls back to false.
            get => _settingsService.GetValueOrDefault(() => IgnoreWebDavCertificateErrors, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => IgnoreWebDavCertificateErrors, value);
                _settingsService.Save();
            }
        }

        public string CloudUserName
        {
            // String entry with a string.Empty fallback.
            get => _settingsService.GetValueOrDefault(() => CloudUserName, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => CloudUserName, value);
                _settingsService.Save();
            }
        }

        public string DroidToken
        {
            // String entry with a string.Empty fallback, saved on every write.
            get => _settingsService.GetValueOrDefault(() => DroidToken, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => DroidToken, value);
                _settingsService.Save();
            }
        }

        public bool ShowChart
        {
            // Falls back to false.
            get => _settingsService.GetValueOrDefault(() => ShowChart, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => ShowChart, value);
                _settingsService.Save();
            }
        }

        public bool FilterForActiveStudents
        {
            // Defaults to true, so the filter counts as on in a fresh store.
            get => _settingsService.GetValueOrDefault(() => FilterForActiveStudents, true);
            set
            {
                _settingsService.AddOrUpdateValue(() => FilterForActiveStudents, value);
                _settingsService.Save();
            }
        }

        public bool ShowPreviewFeatures
        {
            // Defaults to true until false is stored.
            get => _settingsService.GetValueOrDefault(() => ShowPreviewFeatures, true);
            set
            {
                _settingsService.AddOrUpdateValue(() => ShowPreviewFeatures, value);
                _settingsService.Save();
            }
        }

        public string LicenseUserName
        {
            // String entry falling back to string.Empty. No validation is done here.
            get => _settingsService.GetValueOrDefault(() => LicenseUserName, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => LicenseUserName, value);
                _settingsService.Save();
            }
        }

        public string LicenseKey
        {
            // Stored exactly as assigned, falling back to string.Empty.
            get => _settingsService.GetValueOrDefault(() => LicenseKey, string.Empty);
            set
            {
                _settingsService.AddOrUpdateValue(() => LicenseKey, value);
                _settingsService.Save();
            }
        }

        public bool MachineIsActivated
        {
            // Falls back to false. It is not derived from LicenseKey or any other field here.
            get => _settingsService.GetValueOrDefault(() => MachineIsActivated, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => MachineIsActivated, value);
                _settingsService.Save();
            }
        }

        public DateTime LastLicenseCheck
        {
            // Falls back to DateTime.MinValue, so a check that was never stored compares as
            // earlier than any real time.
            get => _settingsService.GetValueOrDefault(() => LastLicenseCheck, default(DateTime));
            set
            {
                _settingsService.AddOrUpdateValue(() => LastLicenseCheck, value);
                _settingsService.Save();
            }
        }

        public bool IsStudentsPlusFeatureActive
        {
            // This is the first of three independent plus-feature flags, each defaulting to false
            // and none of them derived from the license fields.
            get => _settingsService.GetValueOrDefault(() => IsStudentsPlusFeatureActive, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => IsStudentsPlusFeatureActive, value);
                _settingsService.Save();
            }
        }
        public bool IsCoursesPlusFeatureActive
        {
            // Independent plus-feature flag, false by default.
            get => _settingsService.GetValueOrDefault(() => IsCoursesPlusFeatureActive, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => IsCoursesPlusFeatureActive, value);
                _settingsService.Save();
            }
        }
        public bool IsLessonsPlusFeatureActive
        {
            // Independent plus-feature flag, false by default.
            get => _settingsService.GetValueOrDefault(() => IsLessonsPlusFeatureActive, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => IsLessonsPlusFeatureActive, value);
                _settingsService.Save();
            }
        }

        public int LastLicenseError
        {
            // T is inferred as int from the lambda and the 0 literal. Unset reads as 0.
            get => _settingsService.GetValueOrDefault(() => LastLicenseError, 0);
            set
            {
                _settingsService.AddOrUpdateValue(() => LastLicenseError, value);
                _settingsService.Save();
            }
        }

        public bool IsAutoSyncActive
        {
            // Falls back to false. It is separate from IsAutoSyncSetup and
            // IsAutoSyncPlusFeatureActive.
            get => _settingsService.GetValueOrDefault(() => IsAutoSyncActive, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => IsAutoSyncActive, value);
                _settingsService.Save();
            }
        }
        public DateTime LastTokenRefreshDateTime
        {
            // Falls back to DateTime.MinValue until the first write.
            get => _settingsService.GetValueOrDefault(() => LastTokenRefreshDateTime, default(DateTime));
            set
            {
                _settingsService.AddOrUpdateValue(() => LastTokenRefreshDateTime, value);
                _settingsService.Save();
            }
        }
        public DateTime LastLocalDataChange
        {
            // Falls back to DateTime.MinValue. The setter saves on every write, so frequent
            // updates mean frequent Save calls.
            get => _settingsService.GetValueOrDefault(() => LastLocalDataChange, default(DateTime));
            set
            {
                _settingsService.AddOrUpdateValue(() => LastLocalDataChange, value);
                _settingsService.Save();
            }
        }

        public bool IsAutoSyncPlusFeatureActive
        {
            // Falls back to false and is not linked to IsAutoSyncActive in this class.
            get => _settingsService.GetValueOrDefault(() => IsAutoSyncPlusFeatureActive, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => IsAutoSyncPlusFeatureActive, value);
                _settingsService.Save();
            }
        }

        public bool IsAutoSyncSetup
        {
            // Falls back to false.
            get => _settingsService.GetValueOrDefault(() => IsAutoSyncSetup, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => IsAutoSyncSetup, value);
                _settingsService.Save();
            }
        }

        public int UiScaling
        {
            // Int entry falling back to 0, stored without a range check.
            get => _settingsService.GetValueOrDefault(() => UiScaling, 0);
            set
            {
                _settingsService.AddOrUpdateValue(() => UiScaling, value);
                _settingsService.Save();
            }
        }
        public int AvatarScaling
        {
            // Int entry falling back to 0, independent of UiScaling.
            get => _settingsService.GetValueOrDefault(() => AvatarScaling, 0);
            set
            {
                _settingsService.AddOrUpdateValue(() => AvatarScaling, value);
                _settingsService.Save();
            }
        }

        public bool AndroidPhotoPermissionInfoShown
        {
            // Falls back to false, so the info counts as not yet shown until true is written.
            get => _settingsService.GetValueOrDefault(() => AndroidPhotoPermissionInfoShown, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => AndroidPhotoPermissionInfoShown, value);
                _settingsService.Save();
            }
        }

        public bool AndroidCameraPermissionInfoShown
        {
            // Separate from the photo flag, with the same false fallback.
            get => _settingsService.GetValueOrDefault(() => AndroidCameraPermissionInfoShown, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => AndroidCameraPermissionInfoShown, value);
                _settingsService.Save();
            }
        }

        public double? WindowWidth
        {
            // With double? as the type, default is null, so an unset width reads as null and can
            // be told apart from a stored 0.
            get => _settingsService.GetValueOrDefault<double?>(() => WindowWidth, default);
            set
            {
                _settingsService.AddOrUpdateValue(() => WindowWidth, value);
                _settingsService.Save();
            }
        }

        public double? WindowHeight
        {
            // Falls back to null, in the same way as WindowWidth.
            get => _settingsService.GetValueOrDefault<double?>(() => WindowHeight, default);
            set
            {
                _settingsService.AddOrUpdateValue(() => WindowHeight, value);
                _settingsService.Save();
            }
        }

        public bool WindowIsMaximized
        {
            // Falls back to false. It is stored independently of the width and height.
            get => _settingsService.GetValueOrDefault<bool>(() => WindowIsMaximized, false);
            set
            {
                _settingsService.AddOrUpdateValue(() => WindowIsMaximized, value);
                _settingsService.Save();
            }
        }


        /// <summary>
        /// Turns the stored Calendars text into an id array.
        /// </summary>
        public string[] GetCalendarIds()
        {
            // Each reference to Calendars is a fresh read from the service, so this method reads
            // the entry twice.
            if (!string.IsNullOrEmpty(Calendars))
            {
                // Split keeps empty pieces. For example, "a|b" gives ["a","b"], "a||b" gives
                // ["a","","b"], and a trailing '|' adds a final empty string.
                return Calendars.Split('|');
            }
            else
            {
                // Returns null, not an empty array, when nothing is stored, so callers must check
                // for null before iterating.
                return null;
            }
        }

        /// <summary>
        /// Maps the stored bool to the enum: true gives RealPreferBetterGrade, false or unset gives
        /// Real. No other enum value can come out of this method.
        /// </summary>
        public RoundingBehavior GetRoundingBehavior()
        {
            // Reads FavorStudentsWhenRounding through the service on each call. The resulting enum
            // is not cached.
            if (FavorStudentsWhenRounding)
            {
                return RoundingBehavior.RealPreferBetterGrade;
            }
            else
            {
                return RoundingBehavior.Real;
            }
        }

    }
}
