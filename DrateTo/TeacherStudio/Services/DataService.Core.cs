using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Licensing;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.Models.Factories;
using DrateTo.TeacherStudio.ServiceInterfaces;
using Microsoft.Extensions.Logging;
using SQLite;

namespace DrateTo.TeacherStudio.Services;

/// <summary>
/// Core of the data service: the two open connections, the in-memory table caches, the event
/// queue and the services the other parts use.
/// </summary>
public partial class DataService : IDataService
{
    public const string SnapshotId = "snapshot";
    public const string EncryptionDbId = "dbid";
    public const string IsEncrypedDbId = "encrypted";
    public const string AutoSynDbName = "autosync_dbname";
    public const string AutoSynImportedEventIndex = "autosync_imported_event_index";
    public const string AutoSynExportedEventIndex = "autosync_exported_event_index";

    private readonly ILogger<DataService> _logger;
    private readonly ITeacherStudioSettingsService _settingsService;
    private readonly IStorageService _storageService;
    private readonly IPlatformService _platformService;
    private readonly IMessageBoxService _messageBoxService;
    private readonly IEncryptionService _encryptionService;
    private readonly IEventCreatorService _eventCreatorService;
    private readonly IApplicationInfoService _applicationInfoService;
    private readonly IAssetsService _assetsService;
    private readonly IModelFactory _modelFactory;
    private readonly ISyncState _syncState;
    private readonly ITeacherAppLicenseService _licenseService;
    private readonly ITeacherStudioLicenseService _plusLicenseService;
    private readonly IPicturePickerService _picturePickerService;

    private SQLiteConnection _connection;
    private SQLiteAsyncConnection _asyncConnection;

    private ImmutableList<Metadata> _metadata = ImmutableList<Metadata>.Empty;
    private ImmutableList<Appointment> _appointments = ImmutableList<Appointment>.Empty;
    private ImmutableList<AppointmentRule> _appointmentRules = ImmutableList<AppointmentRule>.Empty;
    private ImmutableList<Attendance> _attendances = ImmutableList<Attendance>.Empty;
    private ImmutableList<AttendanceRemark> _attendanceRemarks = ImmutableList<AttendanceRemark>.Empty;
    private ImmutableList<BlockerEvents> _blockerEvents = ImmutableList<BlockerEvents>.Empty;
    private ImmutableList<Checklist> _checklists = ImmutableList<Checklist>.Empty;
    private ImmutableList<ChecklistEntry> _checklistEntries = ImmutableList<ChecklistEntry>.Empty;
    private ImmutableList<Contact> _contacts = ImmutableList<Contact>.Empty;
    private ImmutableList<Course> _coursesWithTerms = ImmutableList<Course>.Empty;
    private ImmutableList<Course> _coursesWithoutTerms = ImmutableList<Course>.Empty;
    private ImmutableList<CourseAncestry> _courseAncestries = ImmutableList<CourseAncestry>.Empty;
    private ImmutableList<CourseMembership> _courseMemberships = ImmutableList<CourseMembership>.Empty;
    private ImmutableList<ExamsDueInAppointment> _examsDueInAppointment = ImmutableList<ExamsDueInAppointment>.Empty;
    private ImmutableList<GradingCriteria> _gradingCriterias = ImmutableList<GradingCriteria>.Empty;
    private ImmutableList<GradingKey> _gradingKeys = ImmutableList<GradingKey>.Empty;
    private ImmutableList<GradingRecord> _gradingRecords = ImmutableList<GradingRecord>.Empty;
    private ImmutableList<RemarkStatus> _remarkStatuus = ImmutableList<RemarkStatus>.Empty;
    private ImmutableList<RepetitionType> _repetitionTypes = ImmutableList<RepetitionType>.Empty;
    private ImmutableList<Student> _students = ImmutableList<Student>.Empty;
    // Students with their pictures, read on demand; the oldest entry goes once the limit is passed.
    private ImmutableList<Student> _studentPictures = ImmutableList<Student>.Empty;
    private readonly int _studentCacheLimit = 50;

    private readonly object _operationLocker = new();
    // Cache refreshes deferred while a transaction is open; Commit applies them.
    private readonly List<DataOperation> _transactionUpdateTypes = new();

    // Queued command events. Every command applies its event at once (AddEvent), so the flag starts
    // set; StopEventApplication only queues until StartEventApplication.
    private readonly List<Event> _events = new();
    private bool _applyEvents = true;

    public event EventHandler Initialized;

    public DataService(
        ILogger<DataService> logger,
        ITeacherStudioSettingsService settingsService,
        IStorageService storageService,
        IPlatformService platformService,
        IMessageBoxService messageBoxService,
        IEncryptionService encryptionService,
        IEventCreatorService eventCreatorService,
        IApplicationInfoService applicationInfoService,
        IAssetsService assetsService,
        IModelFactory modelFactory,
        ISyncState syncState,
        ITeacherAppLicenseService licenseService,
        ITeacherStudioLicenseService plusLicenseService,
        IPicturePickerService picturePickerService)
    {
        _logger = logger;
        _settingsService = settingsService;
        _storageService = storageService;
        _platformService = platformService;
        _messageBoxService = messageBoxService;
        _encryptionService = encryptionService;
        _eventCreatorService = eventCreatorService;
        _applicationInfoService = applicationInfoService;
        _assetsService = assetsService;
        _modelFactory = modelFactory;
        _syncState = syncState;
        _licenseService = licenseService;
        _plusLicenseService = plusLicenseService;
        _picturePickerService = picturePickerService;
    }

    public string DBName => "TeacherStudio.db3";

    /// <summary>
    /// The file name used before the current one; InitConnection renames it to DBName.
    /// </summary>
    public string OldDBName => "teacherstudio.sqlite";

    public string DBPath => Path.Combine(_storageService.GetLocalFolderPath(), DBName);

    /// <summary>
    /// Closes both connections; OpenConnection creates them again.
    /// </summary>
    public async Task CloseConnection()
    {
        if (_asyncConnection != null)
        {
            await _asyncConnection.CloseAsync();
            _asyncConnection = null;
        }

        if (_connection != null)
        {
            _connection.Close();
            _connection = null;
        }

        // Pooled handles for the file would keep it open (and locked) after the close.
        SQLiteAsyncConnection.ResetPool();
    }

    /// <summary>
    /// Commits the open transaction and applies the cache refreshes it deferred.
    /// </summary>
    private void Commit(string caller)
    {
        _logger.LogInformation("Commit: {Caller}", caller);
        _connection.Commit();
        InvalidateNecessaryTables();
    }

    private int DeleteObject<T>(T model)
        where T : Model
    {
        return DeleteObject(_connection, model);
    }

    private int DeleteObject<T>(SQLiteConnection connection, T model)
        where T : Model
    {
        var returnValue = connection.Delete(model);
        if (connection.IsInTransaction)
        {
            _transactionUpdateTypes.Add(new DataOperation(model, DataOperationKind.Remove));
        }
        else
        {
            Invalidate(new DataOperation(model, DataOperationKind.Remove));
        }

        return returnValue;
    }

    /// <summary>
    /// Returns the copy that is written to the database: encrypted when the database is flagged
    /// as encrypted, otherwise the model itself.
    /// </summary>
    private T EncryptModel<T>(T model)
        where T : Model
    {
        var encryptionState = GetEncryptionState();
        if (!encryptionState.IsEncrypted)
        {
            return model;
        }

        return model switch
        {
            Student student => (T)(Model)EncryptStudent(encryptionState, student, false),
            Contact contact => (T)(Model)EncryptContact(encryptionState, contact, false),
            Attendance attendance => (T)(Model)EncryptAttendance(encryptionState, attendance, false),
            CourseMembership courseMembership => (T)(Model)EncryptCourseMembership(encryptionState, courseMembership, false),
            GradingRecord gradingRecord => (T)(Model)EncryptGradingRecord(encryptionState, gradingRecord, false),
            _ => model,
        };
    }

    #region Import

    /// <summary>
    /// Sync import writes the rows as they come, so foreign keys are checked only once all files
    /// are in (FinishImport).
    /// </summary>
    public void StartImport()
    {
        _connection.Execute("PRAGMA foreign_keys = OFF");
        _connection.BeginTransaction();
    }

    public void FinishImport()
    {
        Commit("FinishImport");
        _connection.Execute("PRAGMA foreign_keys = ON");
    }

    private Task<bool> PerformImport(Dictionary<IStorageFileWrapper, Type> sortedImports, string dbBackup, MetaData metadata)
    {
        return SyncFromVersion16(sortedImports, dbBackup, metadata);
    }

    /// <summary>
    /// Writes one "&lt;Type&gt;.json" file with one JSON line per row, the format
    /// RestoreFromSyncFolder reads back.
    /// </summary>
    private async Task CreateSyncFile<T>(IStorageFolderWrapper folder, IList<T> models, bool anonymize)
    {
        var typeInfo = GetTypeInfoForImportType(typeof(T));
        var lines = models.Select(model => JsonSerializer.Serialize(model, typeInfo)).ToList();
        var file = await folder.CreateFileAsync(typeof(T).Name + ".json", CreationCollisionOption.ReplaceExisting);
        await file.WriteTextAsync(lines);
    }

    #endregion

    #region Metadata

    public IList<Metadata> GetMetadata()
    {
        return _metadata;
    }

    public IList<Metadata> GetMetadataFromDb()
    {
        return _connection.Table<Metadata>().ToList();
    }

    #endregion

    #region Appointments

    public Appointment GetAppointment(int id)
    {
        return _appointments.FirstOrDefault(appointment => appointment.id == id);
    }

    public Appointment GetAppointment(Attendance attendance)
    {
        return GetAppointment(attendance.appointmentFK);
    }

    #endregion

    #region Event handlers

    /// <summary>
    /// Runs in the transaction that created the schema. Demo rows are moved to the current week
    /// when the demo scripts were part of the creation.
    /// </summary>
    private void OnDbCreatedInTransaction(SQLiteConnection connection)
    {
        if (!_settingsService.DatabaseHasBeenDeleted && !_settingsService.DemoDataDeleted)
        {
            SetDemoAppointmentTimesForThisWeek(connection);
        }
    }

    /// <summary>
    /// Returns false when the student already belongs to the course.
    /// </summary>
    private bool AddStudentToCourse(int courseId, int studentId)
    {
        if (_connection.Table<CourseMembership>().Any(membership => membership.courseFK == courseId && membership.studentFK == studentId))
        {
            return false;
        }

        InsertObject(new CourseMembership { courseFK = courseId, studentFK = studentId });
        return true;
    }

    /// <summary>
    /// Deletes every term of the course; the schema deletes the rows that hang off them with them.
    /// With deleteStudents, their students that belong to no other course go too.
    /// </summary>
    private void DeleteCourse(int courseId, bool deleteStudents)
    {
        var terms = GetTerms(courseId);
        var termIds = terms.Select(term => term.id).ToList();
        var studentIds = _connection.Table<CourseMembership>()
            .Where(membership => termIds.Contains(membership.courseFK))
            .Select(membership => membership.studentFK)
            .Distinct()
            .ToList();

        foreach (var term in terms)
        {
            DeleteObject(term);
        }

        if (deleteStudents)
        {
            foreach (var studentId in studentIds)
            {
                if (!_connection.Table<CourseMembership>().Any(membership => membership.studentFK == studentId))
                {
                    DeleteObject(_connection.Get<Student>(studentId));
                }
            }
        }
    }

    /// <summary>
    /// Removes one term of a course chain; the terms before and after it are linked to each other.
    /// </summary>
    private void DeleteTerm(int courseId)
    {
        var parentLink = _connection.Table<CourseAncestry>().FirstOrDefault(ancestry => ancestry.courseId == courseId);
        var childLink = _connection.Table<CourseAncestry>().FirstOrDefault(ancestry => ancestry.parentId == courseId);

        DeleteObject(_connection.Get<Course>(courseId));

        if (parentLink != null && childLink != null)
        {
            InsertObject(new CourseAncestry { courseId = childLink.courseId, parentId = parentLink.parentId });
        }
    }

    /// <summary>
    /// Starts the next term of a course: a new course linked to the old one as its parent, with
    /// the same students, grading tree and grading keys.
    /// </summary>
    private Course ContinueCourse(int courseId)
    {
        var oldCourse = _connection.Get<Course>(courseId);
        var newCourse = new Course
        {
            title = oldCourse.title,
            courseId = oldCourse.courseId,
            courseColor = oldCourse.courseColor,
            isHidden = oldCourse.isHidden,
        };
        InsertObject(newCourse);
        InsertObject(new CourseAncestry { courseId = newCourse.id, parentId = oldCourse.id });

        foreach (var membership in _connection.Table<CourseMembership>().Where(membership => membership.courseFK == oldCourse.id).ToList())
        {
            AddStudentToCourse(newCourse.id, membership.studentFK);
        }

        CopyGradingTree(oldCourse, newCourse);
        CopyGradingKeys(oldCourse, newCourse);
        return newCourse;
    }

    // Source criteria id -> copied criteria, filled by CopyGradingTree for CopyGradingKeys.
    private readonly Dictionary<int, GradingCriteria> _copiedGradingCriterias = new();

    /// <summary>
    /// Copies the final score criterion of a course and everything below it; parents are written
    /// before their children so the children can point at the new ids.
    /// </summary>
    private void CopyGradingTree(Course sourceCourse, Course targetCourse)
    {
        _copiedGradingCriterias.Clear();
        var criterias = _connection.Table<GradingCriteria>().ToList();
        var queue = new Queue<GradingCriteria>(criterias.Where(criteria => criteria.courseFK == sourceCourse.id && criteria.IsFinalScore()));
        while (queue.Count > 0)
        {
            var source = queue.Dequeue();
            var copy = new GradingCriteria();
            copy.Assign(source);
            if (copy.courseFK != null)
            {
                copy.courseFK = targetCourse.id;
            }
            if (source.gradingcriteriaFK.HasValue)
            {
                copy.gradingcriteriaFK = _copiedGradingCriterias[source.gradingcriteriaFK.Value].id;
            }
            InsertObject(copy);
            _copiedGradingCriterias[source.id] = copy;

            foreach (var child in criterias.Where(criteria => criteria.gradingcriteriaFK == source.id))
            {
                queue.Enqueue(child);
            }
        }
    }

    /// <summary>
    /// Copies the grading keys of a course. Keys tied to a criterion follow the criterion copied
    /// by CopyGradingTree, and the copied criteria then use the copied keys.
    /// </summary>
    private void CopyGradingKeys(Course sourceCourse, Course targetCourse)
    {
        foreach (var sourceKey in _connection.Table<GradingKey>().Where(key => key.courseFK == sourceCourse.id).ToList())
        {
            var copy = new GradingKey
            {
                courseFK = targetCourse.id,
                gradingSystemFK = sourceKey.gradingSystemFK,
                gradingCriteriaFK = sourceKey.gradingCriteriaFK.HasValue && _copiedGradingCriterias.TryGetValue(sourceKey.gradingCriteriaFK.Value, out var copiedCriteria)
                    ? copiedCriteria.id
                    : null,
                name = sourceKey.name,
                limits = sourceKey.limits,
                maxPoints = sourceKey.maxPoints,
                usePercent = sourceKey.usePercent,
                type = sourceKey.type,
            };
            InsertObject(copy);

            foreach (var pair in _copiedGradingCriterias.Where(pair => _connection.Get<GradingCriteria>(pair.Key).gradingKeyFk == sourceKey.id))
            {
                pair.Value.gradingKeyFk = copy.id;
                UpdateObject(pair.Value);
            }
        }
    }

    /// <summary>
    /// Writes an attendance row for every member of the course who has none for this appointment.
    /// </summary>
    private void CreateMissingAttendances(int courseId, int appointmentId)
    {
        var appointment = _connection.Get<Appointment>(appointmentId);
        foreach (var membership in _connection.Table<CourseMembership>().Where(membership => membership.courseFK == courseId).ToList())
        {
            if (_connection.Table<Attendance>().Any(attendance => attendance.appointmentFK == appointmentId && attendance.coursemembershipFK == membership.id))
            {
                continue;
            }

            var attendance = GetAttendance(membership, appointment, true);
            if (attendance.IsNew)
            {
                attendance.IsNew = false;
                InsertObject(attendance);
            }
        }
    }

    private void DeleteAppointment(int appointmentId)
    {
        DeleteObject(_connection.Get<Appointment>(appointmentId));
    }

    /// <summary>
    /// Ends a series before firstDay: its appointments from that day on are deleted and the rule
    /// ends the day before. A rule left without appointments is deleted.
    /// </summary>
    private void DeleteAppointments(int appointmentRuleId, DateTime firstDay)
    {
        var appointmentRule = _connection.Get<AppointmentRule>(appointmentRuleId);
        var appointments = _connection.Table<Appointment>().Where(appointment => appointment.appointmentruleFK == appointmentRuleId).ToList();
        foreach (var appointment in appointments.Where(appointment => appointment.firstDay.Date >= firstDay.Date))
        {
            DeleteObject(appointment);
        }

        if (appointments.All(appointment => appointment.firstDay.Date >= firstDay.Date))
        {
            DeleteObject(appointmentRule);
        }
        else
        {
            appointmentRule.lastDay = firstDay.Date.AddDays(-1);
            UpdateObject(appointmentRule);
        }
    }

    private void DeleteAppointmentRule(int appointmentRuleId)
    {
        DeleteObject(_connection.Get<AppointmentRule>(appointmentRuleId));
    }

    /// <summary>
    /// Replaces the holiday rules by the holidays of the region: every stored holiday of that
    /// region becomes an all-day rule with its appointments.
    /// </summary>
    private Task ChangeHolidays(string regionCode)
    {
        foreach (var appointmentRule in _connection.Table<AppointmentRule>().Where(rule => rule.holidayFK != null).ToList())
        {
            DeleteObject(appointmentRule);
        }

        foreach (var holiday in _connection.Table<Holiday>().Where(holiday => holiday.regionCode == regionCode).ToList())
        {
            var appointmentRule = new AppointmentRule
            {
                title = holiday.title,
                firstDay = holiday.startsAt.Date,
                lastDay = holiday.endsAt.Date,
                frequency = (int)AppointmentRuleRepetitionEnum.Once,
                isAllDay = true,
                cancelsLessons = holiday.cancelsLessons,
                holidayFK = holiday.id,
            };
            InsertObject(appointmentRule);
            GenerateAppointments(appointmentRule);
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// A student checklist starts with one entry per student of the course.
    /// </summary>
    private void AddChecklist(int courseId, string title, DateTime dueDate)
    {
        var checklist = new Checklist { courseFK = courseId, title = title, dueDate = dueDate, checklisttypeFK = "checklist" };
        InsertObject(checklist);
        AddStudentsToChecklist(checklist.id, _connection.Table<CourseMembership>().Where(membership => membership.courseFK == courseId).Select(membership => membership.studentFK).ToList());
    }

    /// <summary>
    /// Course and appointment id -1 stand for none (a to-do list of no course, or not of a lesson).
    /// </summary>
    private void AddTodoList(int courseId, int appointmentId, string title, DateTime dueDate, string todos)
    {
        var checklist = new Checklist { courseFK = courseId == -1 ? null : courseId, appointmentFK = appointmentId == -1 ? null : appointmentId, title = title, dueDate = dueDate, checklisttypeFK = "todo" };
        InsertObject(checklist);
        SetTodos(checklist.id, todos);
    }

    /// <summary>
    /// One entry per student; students already on the checklist are skipped.
    /// </summary>
    private void AddStudentsToChecklist(int checklistId, IList<int> studentIds)
    {
        var checklist = _connection.Get<Checklist>(checklistId);
        foreach (var studentId in studentIds)
        {
            if (!_connection.Table<ChecklistEntry>().Any(entry => entry.checklistFK == checklist.id && entry.studentFK == studentId))
            {
                InsertObject(new ChecklistEntry { checklistFK = checklist.id, studentFK = studentId });
            }
        }
    }

    #endregion
}
