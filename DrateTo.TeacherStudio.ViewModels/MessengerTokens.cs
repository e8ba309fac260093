/*
 * String tokens that keep message channels apart, grouped by feature area such as attendance,
 * grading categories, grades and settings. Each one is a const, so its value is copied into every
 * assembly that uses it when that assembly is compiled. Changing a value therefore means
 * rebuilding those assemblies too.
 */
namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Static class for containing strings for Messenger tokens.
    /// </summary>
    public static class MessengerTokens
    {
        public const string SelectEmailContact = "SelectEmailContact";
        public const string SelectPhoneContact = "SelectPhoneContact";
        public const string CourseDeleted = "CourseDeleted";
        public const string Reset = "Reset";

        #region Attendance User Control

        public const string SaveEditAttendanceControl = "SaveEditAttendanceControl";
        public const string CancelEditAttendanceControl = "CancelEditAttendanceControl";
        /// <summary>
        /// Senders and receivers pair up by the string value, not by the field name, so both sides
        /// should reference this constant rather than typing the text.
        /// </summary>
        public const string AttendanceChanged = "AttendaceChanged";

        public const string CloseFlyout = "CloseFlyout";
        public const string ShowFlyout = "ShowFlyout";

        #endregion Attendance User Control

        /// <summary>
        /// Create, Edit and Delete have no feature prefix, so any two senders that use the same one
        /// share a single token value.
        /// </summary>
        public const string Create = "Create";
        public const string Edit = "Edit";
        public const string Delete = "Delete";

        #region GradingCategory

        public const string ChildGradingCategoryAdded = "ChildGradingCategoryAdded";
        public const string ChildGradingCategoryEdited = "ChildGradingCategoryEdited";
        public const string DeleteGradingCategory = "DeleteGradingCategory";

        #endregion GradingCategory

        #region Grades

        public const string GradeRemovedFromExam = "GradeRemovedFromExam";
        public const string GradeAddedToExam = "GradeAddedToExam";
        public const string GradeChanged = "GradeChanged";
        public const string DeactivateSelectLessonForGradingMode = "DeactivateSelectLessonForGradingMode";
        public const string AddGradeStarted = "AddGradeStarted";

        #endregion Grades

        public const string AddStudentStarted = "AddStudentStarted";
        public const string AddLessonStarted = "AddLessonStarted";
        public const string AppointmentsLoaded = "AppointmentsLoaded";

        #region Settings

        public const string OpenSyncSettings = "OpenSyncSettings";
        public const string EditGradingSystem = "EditGradingSystem";
        public const string OpenBackupSettings = "OpenBackupSettings";
        public const string StartSendBackup = "StartSendBackup";

        #endregion
    }
}
