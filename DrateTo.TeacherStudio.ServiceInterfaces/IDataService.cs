/*
 * Declares the app's main data-access contract in two layers. Awaitable members manage the
 * database itself: connecting, upgrading, resetting, encrypting, deleting, writing sync folders
 * and restoring from them. A long run of synchronous queries returns course, student, appointment,
 * attendance, grading, checklist and remark objects directly. Between the two sits an event log:
 * events are added and applied asynchronously, import and event application are each bracketed by
 * a start and an end call, and auto-sync progress is kept as integer indexes. Many whole-table
 * reads come in pairs, once as a plain getter and once with a FromDb suffix.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ServiceInterfaces
{
    public interface IDataService
    {
        /// <summary>
        /// Both are get-only on the interface, so callers using this contract cannot assign them.
        /// </summary>
        string DBName { get; }
        string DBPath { get; }

        Task OpenConnection();
        Task CloseConnection();
        /// <summary>
        /// Resolves to a bool. The parameter type MetaData is a different identifier from the
        /// Metadata model returned by GetMetadata, since C# names are case-sensitive.
        /// </summary>
        Task<bool> RestoreFromSyncFolder(IStorageFolderWrapper folder, MetaData metadata);
        /// <summary>
        /// Returns the same folder wrapper type that RestoreFromSyncFolder takes; anonymize has no
        /// default, so every caller states it.
        /// </summary>
        Task<IStorageFolderWrapper> CreateSyncFiles(bool anonymize);
        /// <summary>
        /// backupDb is an async callback taking a string and a bool, the same delegate type
        /// InitConnection takes. force defaults to false and importedVersion to null, so a plain
        /// call passes no version.
        /// </summary>
        Task UpdateDB(Func<string, bool, Task> backupDb, bool force = false, int? importedVersion = null);
        Task InitConnection(Func<string, bool, Task> backupDb);
        Task LoadInMemory();
        /// <summary>
        /// FixDatabase and ResetConnection both resolve to a string; ResetConnection also needs a
        /// version as an int.
        /// </summary>
        Task<string> FixDatabase();
        Task<string> ResetConnection(int dbVersion);
        Task ReconnectToDBBackup(string dbFilename);
        bool DBHasErrors();
        /// <summary>
        /// The result is nullable, so callers must handle null as well as a version number.
        /// </summary>
        int? DetermineDataModelVersion();
        bool IsEncrypted();
        Task EncryptDatabase();
        Task DecryptDatabase();
        void InvalidateMetadata();
        Task DeleteDatabase();
        /// <summary>
        /// AddEvent and ApplyEvents resolve to object, so callers must cast the result to whatever
        /// type the implementation returns.
        /// </summary>
        Task<object> AddEvent(Event @event);
        Task<object> ApplyEvents();
        /// <summary>
        /// Import and event application are each opened and closed by a pair of void calls with no
        /// arguments; nothing in the signatures links the two halves of a pair.
        /// </summary>
        void StartImport();
        void FinishImport();
        void StartEventApplication();
        void StopEventApplication();
        /// <summary>
        /// Imported and exported auto-sync positions are separate int values, each with its own
        /// getter and setter.
        /// </summary>
        int GetAutoSyncImportedEventIndex();
        void SetAutoSyncImportedEventIndex(int eventIndex);
        int GetAutoSyncExportedEventIndex();
        void SetAutoSyncExportedEventIndex(int eventIndex);

        void ClearEvents();
        /// <summary>
        /// The new() constraint admits only types with a public parameterless constructor.
        /// </summary>
        int Import<T>(T model) where T : new();

        /// <summary>
        /// Plain EventHandler, so subscribers get no payload beyond the sender and EventArgs.
        /// </summary>
        event EventHandler Initialized;

        IList<Student> GetStudents(Course course);

        IList<Contact> GetPhoneContacts(Student student);

        IList<Contact> GetEmailContacts(Student student);

        Course GetCourse(Appointment appointment);

        Course GetCourse(AppointmentRule appointmentRule);

        /// <summary>
        /// Across the three GetCourses overloads the student filter and includeHidden are each
        /// present in only some, while includeTerms is required in all of them.
        /// </summary>
        IList<Course> GetCourses(Student student, bool includeTerms);

        IList<Course> GetCourses(bool includeTerms, bool includeHidden);

        IList<Course> GetCourses(Student student, bool includeTerms, bool includeHidden);

        /// <summary>
        /// This overload returns List, while the Course and GradingCriteria overloads further down
        /// return IList.
        /// </summary>
        List<GradingCriteria> GetGradingCriterias(GradingKey gradingKey);

        bool IsBlockingLessons(Appointment appointment);

        CourseMembership GetCourseMembership(Course course, Student student);

        AppointmentRule GetAppointmentRule(Appointment appointment);

        IList<Appointment> GetAppointments(AppointmentRule appointmentRule);

        IList<Appointment> GetAppointments(Course course);

        /// <summary>
        /// Both GetAttendance overloads default create to true; one is keyed by course and student,
        /// the other by CourseMembership.
        /// </summary>
        Attendance GetAttendance(Course course, Student student, Appointment appointment, bool create = true);

        Attendance GetAttendance(CourseMembership courseMembership, Appointment appointment, bool create = true);

        AttendanceStatusEnum GetAttendanceStatus(Attendance attendance);

        /// <summary>
        /// Each counter takes an attendance list the caller has already fetched and returns an int,
        /// so it can run over any subset, such as the result of GetAttendances(course, student).
        /// </summary>
        int GetMissingCount(IList<Attendance> attendances);

        int GetLateCount(IList<Attendance> attendances);

        int GetLateExcusedCount(IList<Attendance> attendances);

        int GetNoHomeworkCount(IList<Attendance> attendances);

        IList<AttendanceRemark> GetAttendanceRemarks(Attendance attendance);

        int GetNoMaterialCount(IList<Attendance> attendances);

        int GetMissingNoExcuseCount(IList<Attendance> attendances);

        int GetMissingWithExcuseCount(IList<Attendance> attendances);

        /// <summary>
        /// filterForRemarks defaults to false here, as in the CourseMembership overload further
        /// down.
        /// </summary>
        IList<Attendance> GetAttendances(Course course, Student student, bool filterForRemarks = false);

        IList<Attendance> GetAttendances(Appointment appointment);

        IList<Attendance> GetAttendancesWithRelevantInfo(Course course, Student student);

        IList<Appointment> GetAppointments();

        /// <summary>
        /// Returns Student and Attendance pairs for one course and appointment, unlike the other
        /// GetAttendances overloads, which return Attendance alone.
        /// </summary>
        IList<Tuple<Student, Attendance>> GetAttendances(Course course, Appointment appointment);

        Appointment GetAppointment(Attendance attendance);

        GradingCriteria GetFinalScoreCriteria(Course course);

        IList<GradingCriteria> GetGradingCriterias(Course course);

        IList<GradingCriteria> GetGradingCriterias(GradingCriteria gradingCriteria);

        IList<GradingRecord> GetGradingRecords(GradingCriteria gradingCriteria);

        GradingRecord GetGradingRecord(GradingCriteria gradingCriteria, Attendance attendance);

        GradingRecord GetGradingRecord(GradingCriteria gradingCriteria, CourseMembership courseMembership);

        bool HasBeenExamined(GradingCriteria gradingCriteria, CourseMembership courseMembership);

        bool HasBeenExaminedInThisLesson(GradingCriteria gradingCriteria, Attendance attendance);

        Appointment GetAppointment(Course course, Student student, GradingCriteria gradingCriteria);

        Appointment GetAppointment(CourseMembership courseMembership, GradingCriteria gradingCriteria);

        /// <summary>
        /// removeBlockedAppointments has no default here or in the Course overload, so every caller
        /// states it.
        /// </summary>
        IList<Appointment> GetAppointments(DateTime date, bool removeBlockedAppointments);

        IList<Appointment> GetAppointmentsBetween(DateTime firstDate, DateTime lastDate);

        /// <summary>
        /// Both out values are nullable DateTime, so either end of the period may come back null.
        /// </summary>
        void GetPeriod(Course course, out DateTime? startDate, out DateTime? endDate);

        bool HasGrades(Course course, Appointment appointment);

        IList<GradingCriteria> GetGradedCriterias(Course course, Appointment appointment);

        /// <summary>
        /// Holidays are requested by a country code string, while GetHolidaysFromDb takes no
        /// argument.
        /// </summary>
        IList<Holiday> GetHolidays(string countryCode);

        IList<Course> GetTerms(Course course);

        bool IsLastTerm(Course course);

        bool HasTerms(Course course);

        bool HasAppointments(Course course);

        Student GetStudent(int id);

        Student GetStudent(CourseMembership courseMembership);

        IList<Checklist> GetChecklists(Course course, string checklistType);

        IList<Checklist> GetChecklists(string checklistType);

        string GetTodos(Checklist checklist);

        Checklist GetTodoList(Appointment appointment);

        /// <summary>
        /// GetPicture and GetPictureAsync both return a string for a student, one directly and one
        /// wrapped in a Task.
        /// </summary>
        string GetPicture(Student student);

        GradingCriteria GetGradingCriteria(int id);

        Task<string> GetPictureAsync(Student student);

        GradingCriteria GetParent(Course course, GradingCriteria gradingCriteria);

        IList<CourseMembership> GetCourseMemberships(Course course);

        IList<ChecklistEntryStudentAggregate> GetChecklistEntriesAndStudents(Checklist checklist);

        IList<StudentAttendanceAggregate> GetStudentsAndAttendances(Course course, IList<NotableStateAttendances> notableStateAttendances);

        IList<Appointment> GetAppointments(Course course, bool removeBlockedAppointments);

        Course GetCourse(int id);

        Appointment GetAppointment(int id);

        IList<Student> GetStudents(string query = "");

        IList<GradeAggregate> GetGradeableStudents(Course course, Appointment appointment, GradingCriteria gradingCriteria);

        IList<ChecklistEntry> GetChecklistEntries(Checklist checklist);

        IList<CourseMembership> GetCourseMemberships(Student student);

        IList<GradingRecord> GetGradingRecords(CourseMembership membership);

        IList<Attendance> GetAttendances(CourseMembership courseMembership, bool filterForRemarks = false);

        bool HasRemark(Attendance attendance);

        IList<CourseAppointmentAppointmentRuleAggregate> GetCourseAppointmentAppointmentRules(IList<DateTime> dates);

        IList<GradingRecord> GetGradingRecords(IList<CourseMembership> memberships);

        IList<AttendanceStateStatistic> GetStateStatistic(CourseMembership membership);

        Attendance GetAttendance(int id);

        Contact GetContact(int id);

        bool HasAppointments();

        /// <summary>
        /// Each parameterless getter from GetContacts through GetChecklistEntries has a counterpart
        /// below with the FromDb suffix and the same return type, for example GetContacts and
        /// GetContactsFromDb.
        /// </summary>
        IList<Contact> GetContacts();

        IList<Contact> GetContacts(Student student);

        IList<CourseAncestry> GetCourseAncestries();

        IList<CourseMembership> GetCourseMemberships();

        IList<AppointmentRule> GetAppointmentRules();

        IList<Attendance> GetAttendances();

        IList<GradingCriteria> GetGradingCriterias();

        IList<GradingRecord> GetGradingRecords();

        IList<Checklist> GetChecklists();

        IList<ChecklistEntry> GetChecklistEntries();

        IList<Holiday> GetHolidaysFromDb();

        IList<Contact> GetContactsFromDb();

        IList<CourseAncestry> GetCourseAncestriesFromDb();

        IList<CourseMembership> GetCourseMembershipsFromDb();

        IList<AppointmentRule> GetAppointmentRulesFromDb();

        IList<Attendance> GetAttendancesFromDb();

        IList<GradingCriteria> GetGradingCriteriasFromDb();

        IList<GradingRecord> GetGradingRecordsFromDb();

        IList<GradingKey> GetGradingKeysFromDb();

        IList<Checklist> GetChecklistsFromDb();

        IList<ChecklistEntry> GetChecklistEntriesFromDb();

        IList<Appointment> GetAppointmentsFromDb();

        /// <summary>
        /// Unlike the other FromDb reads this one takes an includeTerms flag, matching the flag on
        /// every GetCourses overload.
        /// </summary>
        IList<Course> GetCoursesFromDb(bool includeTerms);

        IList<Student> GetStudentsFromDb();

        bool GradingCriteriaExists(int id);

        IList<NotableStateAttendances> GetNotableStateAttendances();

        IList<GradingCriteria> GetPossibleParents(Course course, GradingCriteria gradingCriteria);

        List<Seat> LoadSeatingPlan(Course course);

        Student GetStudent(Course course, Attendance attendance);

        List<ContinueGradeAggregate> GetGradingCriteriasToContinue(Course course);

        Course GetRootCourse(Course course);

        /// <summary>
        /// Besides the bool, this overload hands back text through firstGradeText; the Course
        /// overload above has no out parameter.
        /// </summary>
        bool HasGrades(Appointment appointment, out string firstGradeText);

        bool IsDoubleLesson(Appointment appointment);

        IList<Metadata> GetMetadata();

        IList<Metadata> GetMetadataFromDb();

        int GetSnapshot();

        bool HasLessonPlan(Appointment appointment);

        List<StudentBirthdayAggregate> GetStudentsWithBirthdays1Week();

        /// <summary>
        /// The list getter and its FromDb twin are both spelled Statuus, while the single and
        /// filtered lookups below use GetRemarkStatus and GetRemarkStatuses.
        /// </summary>
        IList<RemarkStatus> GetRemarkStatuusFromDb();

        IList<AttendanceRemark> GetAttendanceRemarksFromDb();

        IList<RemarkStatus> GetRemarkStatuus();

        RemarkStatus GetRemarkStatus(int id);

        int GetAttendanceRemarksSum(Student student, CourseMembership courseMembership,
            RemarkStatus remarkStatus);

        List<RemarkStatus> GetRemarkStatuses(Attendance attendance);

        List<RemarkStatus> GetRemarkStatuses(Student student, CourseMembership courseMembership);

        BlockerEvents GetBlockerEvent(DateTime startTime, DateTime endTime);

        /// <summary>
        /// Takes only a repetition value and a date, no entity, and returns a DateTime
        /// synchronously.
        /// </summary>
        DateTime CalculateNextDateTime(AppointmentRuleRepetitionEnum appointmentRuleRepetitionEnum, DateTime date);

        /// <summary>
        /// GetGradingKeys can be narrowed by a grading-system string. For the same course,
        /// GetGradingSystemId returns a string and GetGradingSystem a GradingSystemEnum.
        /// </summary>
        List<GradingKey> GetGradingKeys(Course course);

        List<GradingKey> GetGradingKeys(Course course, string gradingSystem);

        string GetGradingSystemId(Course course);

        GradingSystemEnum GetGradingSystem(Course course);

        GradingKey GetGradingKey(GradingCriteria gradingCriteria);

        Gender GetGender(int studentId);

        IList<Appointment> GetAllNotBlockedAppointments();

        /// <summary>
        /// Adds a date to the criteria-and-membership overload of GetGradingRecord.
        /// </summary>
        GradingRecord GetGradingRecord(GradingCriteria gradingCriteria, CourseMembership courseMembership, 
            DateTime date);

        string GetTermRemarks(Course course, Student student);

        CourseMembership GetCourseMembership(int id);

        /// <summary>
        /// Events are looked up by a string id, while the other entities here use int ids.
        /// </summary>
        Event GetEventById(string id);

        string GetDbId();

        /// <summary>
        /// The auto-sync database name is read and written as a plain string, alongside the
        /// auto-sync event indexes above.
        /// </summary>
        string GetAutoSyncDbName();
        void SetAutoSyncDbName(string dbName);
    }
}
