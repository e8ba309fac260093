/*
 * Builds export folders of per-table sync files from the database, creates and opens the database,
 * and keeps immutable in-memory copies of its tables for the rest of the service to read. CreateDb
 * opens both connections, runs the schema lines and fixes the journal mode. It then calls
 * LoadInMemory, which reloads every cached list through InvalidateAll inside one transaction on
 * the async connection. InvalidateAll decrypts several lists right after reading them, using one
 * encryption state fetched per load, and resets the set of pending table types. The lesson helpers
 * answer double-lesson and lesson-blocking questions, preferring a value set on the appointment
 * over the one on its rule.
 */
using SQLite;
using System.Collections;
using System.Collections.Immutable;
using System.Linq.Expressions;
using System.Text.Json;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces.V1;
using DrateTo.TeacherStudio.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace DrateTo.TeacherStudio.Services;
public partial class DataService : IDataService
{
    /// <summary>
    /// Writes one sync file per table, in a fixed sequence, into a new subfolder of the temporary
    /// folder and returns that subfolder. When anonymize is true, identifying fields in students,
    /// contacts, attendances, grading records and checklist entries are overwritten before their
    /// file is written. The flag is also passed on to every CreateSyncFile call.
    /// </summary>
    public async Task<IStorageFolderWrapper> CreateSyncFiles(bool anonymize)
    {
        _logger.LogInformation("Creating sync files, anonymize: " + anonymize);
        
        using var temporaryFolder = await _storageService.GetTemporaryFolder();
        // The random suffix from Path.GetRandomFileName gives each call its own folder name, so
        // repeated exports do not collide.
        var syncFolder = await temporaryFolder.CreateFolderAsync("syncFolder" + Path.GetRandomFileName());

        // All reading and writing runs on a thread-pool thread. Each await finishes before the
        // next file starts, so the files are produced strictly in the order below.
        await Task.Run(async () =>
        {
            _logger.LogInformation("Creating metadata sync file");
            await CreateSyncFile(syncFolder, GetMetadataFromDb(), anonymize);

            _logger.LogInformation("Creating students sync file");
            IList<Student> students = GetStudentsFromDb();

            if (anonymize)
            {
                // Each student's text fields become its list index. The first student gets "0" for
                // first name, last name and address, and the second gets "1", so rows stay
                // distinct but carry no personal data.
                for (int i = 0; i < students.Count; i++)
                {
                    // The cast throws InvalidCastException for any entry that is not a
                    // StudentUntilDataModel6, which aborts the whole export.
                    StudentUntilDataModel6 student = (StudentUntilDataModel6)students[i];

                    student.firstName = i.ToString();
                    student.lastName = i.ToString();
                    student.picture = null;
                    student.address = i.ToString();
                    student.birthday = null;
                }
            }

            await CreateSyncFile(syncFolder, students, anonymize);

            _logger.LogInformation("Creating contacts sync file");
            IList<Contact> contacts = GetContactsFromDb();

            if (anonymize)
            {
                // Contacts get the same index substitution for both name and content.
                for (int i = 0; i < contacts.Count; i++)
                {
                    Contact contact = contacts[i];

                    contact.contactName = i.ToString();
                    contact.contactContent = i.ToString();
                }
            }
            
            await CreateSyncFile(syncFolder, contacts, anonymize);

            _logger.LogInformation("Creating courses sync file");
            await CreateSyncFile(syncFolder, GetCoursesFromDb(true),
                anonymize);
            _logger.LogInformation("Creating course ancestries sync file");
            await CreateSyncFile(syncFolder, GetCourseAncestriesFromDb(),
                anonymize);
            _logger.LogInformation("Creating course memberships sync file");
            await CreateSyncFile(syncFolder, GetCourseMembershipsFromDb(),
                anonymize);
            _logger.LogInformation("Creating appointment rules sync file");
            await CreateSyncFile(syncFolder, GetAppointmentRulesFromDb(),
                anonymize);
            _logger.LogInformation("Creating appointments sync file");
            await CreateSyncFile(syncFolder, GetAppointmentsFromDb(),
                anonymize);

            _logger.LogInformation("Creating attendances sync file");
            IList<Attendance> attendances = GetAttendancesFromDb();
            
            if (anonymize)
            {
                for (int i = 0; i < attendances.Count; i++)
                {
                    attendances[i].remark = null;
                }
            }
            
            await CreateSyncFile(syncFolder, attendances,
                anonymize);

            _logger.LogInformation("Creating grading criterias sync file");
            await CreateSyncFile(syncFolder, GetGradingCriteriasFromDb(),
                anonymize);

            _logger.LogInformation("Creating grading records sync file");
            IList<GradingRecord> gradingRecords = GetGradingRecordsFromDb();
            
            // Only the remark is cleared. The cast below requires every record to be a
            // GradingRecordUntilDataModel16.
            if (anonymize)
            {
                for (int i = 0; i < gradingRecords.Count; i++)
                {
                    ((GradingRecordUntilDataModel16)gradingRecords[i]).remark = null;
                }
            }
            
            await CreateSyncFile(syncFolder, gradingRecords,
                anonymize);

            _logger.LogInformation("Creating checklists sync file");
            await CreateSyncFile(syncFolder, GetChecklistsFromDb(),
                anonymize);

            _logger.LogInformation("Creating checklist entries sync file");
            IList<ChecklistEntry> checklistEntries = GetChecklistEntriesFromDb();
            
            if (anonymize)
            {
                for (int i = 0; i < checklistEntries.Count; i++)
                {
                    var checklistEntry = checklistEntries[i];
                    
                    // Null and empty remarks are left unchanged, and so are remarks that begin
                    // with "{". Any other text is cleared, so a remark such as "late again"
                    // becomes null.
                    if (!string.IsNullOrEmpty(checklistEntry.remark) && !checklistEntry.remark.StartsWith("{"))
                    {
                        checklistEntry.remark = null;
                    }
                }
            }
            
            await CreateSyncFile(syncFolder, checklistEntries,
                anonymize);

            _logger.LogInformation("Creating remark status sync file");
            await CreateSyncFile(syncFolder, GetRemarkStatuusFromDb(),
                anonymize);

            _logger.LogInformation("Creating attendance remarks sync file");
            await CreateSyncFile(syncFolder, GetAttendanceRemarksFromDb(),
                anonymize);
            _logger.LogInformation("Creating grading keys sync file");
            await CreateSyncFile(syncFolder, GetGradingKeysFromDb(),
                anonymize);
        });

        // The folder is returned only after every file has been written, because the Task.Run
        // above is awaited.
        return syncFolder;
    }

    /// <summary>
    /// Opens both connections, builds the schema and loads the caches. The steps must run in this
    /// order because each later step relies on the connections and tables made earlier.
    /// </summary>
    private async Task CreateDb()
    {
        _connection = CreateConnection();
        _asyncConnection = await CreateAsyncConnection();

        // Passes true unless the settings record that the database has been deleted.
        IList<string> lines = await GenerateExecutionLinesFromFile(!_settingsService.DatabaseHasBeenDeleted);

        try
        {
            await ExecuteLinesAsync(_asyncConnection, lines);
        }
        catch (Exception)
        {
            // We really have to throw something because otherwise our app completely breaks
            throw;
        }

        await _asyncConnection.RunInTransactionAsync(OnDbCreatedInTransaction);

        // This needs to be called after all the transaction statements are executed. Otherwise, it gets
        // reset at transaction BEGIN which defeats this whole purpose.
        _settingsService.DataModelVersion = DataConstants.DataModelVersion;
        
        // On iOS the database file is excluded from device backup. A missing file yields null, and
        // then the call is skipped.
        if (_platformService.IsiOs)
        {
            var localFolder = await _storageService.GetLocalFolder();
            IStorageFileWrapper? file = await localFolder.GetFileAsync(DBName);
            file?.ExcludeFromAutomaticBackup();
        }

        // The journal mode is checked on the synchronous connection after the schema is built, so
        // later work uses the rollback journal rather than WAL.
        ProtectAgainstWriteAheadLogging(_connection);

        // Throws before any cache is loaded if either connection failed to open.
        CheckConnection(true);
        await LoadInMemory();
        await UpdateHolidays();
        Initialized?.Invoke(this, new EventArgs());
        // Stored last, so while CheckConnection runs, CurrentVersion still holds the previous
        // version and its error message can report both versions.
        _settingsService.CurrentVersion = _applicationInfoService.GetApplicationVersion();
    }


    /// <summary>
    /// Asks SQLite for the current journal mode and switches to DELETE when the mode is WAL in any
    /// letter case. Other modes are left alone.
    /// </summary>
    private void ProtectAgainstWriteAheadLogging(SQLiteConnection connection)
    {
        if (connection.ExecuteScalar<string>("PRAGMA journal_mode;").ToUpperInvariant() == "WAL")
        {
            connection.ExecuteScalar<string>("PRAGMA journal_mode=DELETE;");
        }
    }

    /// <summary>
    /// Throws NotSupportedException when the sync or the async connection is missing. createDB only
    /// appears in the messages.
    /// </summary>
    private void CheckConnection(bool createDB)
    {
        if (_connection == null)
        {
            _logger.LogCritical("DataService: _connection is null");
            throw new NotSupportedException("No Sync DB-Connection created -> " + createDB + " Last Version: " +
                                            _settingsService.CurrentVersion + " Current Version: " +
                                            _applicationInfoService.GetApplicationVersion());
        }

        if (_asyncConnection == null)
        {
            _logger.LogCritical("DataService: _asyncConnection");
            throw new NotSupportedException("No Async DB-Connection created -> " + createDB);
        }
    }

    /// <summary>
    /// Runs at most once per value of DataConstants.HolidayUpdateTime. With LastHolidayUpdate 3 and
    /// HolidayUpdateTime 4, it raises a HolidaysChanged event for the stored holiday and stores 4,
    /// so later calls do nothing until the constant rises.
    /// </summary>
    private async Task UpdateHolidays()
    {
        if (_settingsService.LastHolidayUpdate < DataConstants.HolidayUpdateTime)
        {
            if (!string.IsNullOrEmpty(_settingsService.Holiday))
            {
                await AddEvent(
                    _eventCreatorService.CreateEvent(new HolidaysChanged(_settingsService.Holiday)
                    ));
            }

            // Updated even when no holiday is set, so an empty setting is not retried.
            _settingsService.LastHolidayUpdate = DataConstants.HolidayUpdateTime;
        }
    }

    private void InvalidateNecessaryTables()
    {
        // ToList takes a copy, so the Clear below does not empty the list handed to Invalidate.
        Invalidate(_transactionUpdateTypes.ToList());
        _transactionUpdateTypes.Clear();
    }

    public async Task LoadInMemory()
    {
        // Every table is reloaded inside one transaction on the async connection, and the callback
        // receives that transaction's connection.
        await _asyncConnection.RunInTransactionAsync(connection =>
        {
            InvalidateAll(connection);
        });
    }

    /// <summary>
    /// Returns false when the attendance or its appointment cannot be found.
    /// </summary>
    private bool IsDoubleLessonByAttendance(int attendanceId)
    {
        Attendance? attendancePolled = GetAttendance(attendanceId);
        if (attendancePolled != null)
        {
            Appointment? polledAppointment = GetAppointment(attendancePolled);
            if (polledAppointment != null)
            {
                return IsDoubleLesson(polledAppointment);
            }
        }

        return false;
    }

    private bool IsDoubleLessonByAppointment(int appointmentId)
    {
        Appointment? appointment = GetAppointment(appointmentId);
        return appointment != null && IsDoubleLesson(appointment);
    }
    
    /// <summary>
    /// A non-null isDouble on the appointment overrides its rule, whether it is true or false. A
    /// null value falls back to the rule's isDouble, and having no rule gives false.
    /// </summary>
    public bool IsDoubleLesson(Appointment appointment)
    {
        if (appointment.isDouble != null)
        {
            return appointment.isDouble.Value;
        }
        
        AppointmentRule? appointmentRule = GetAppointmentRule(appointment);
        return appointmentRule != null && appointmentRule.isDouble;
    }
    
    /// <summary>
    /// Uses the same precedence as IsDoubleLesson, applied to cancelsLessons.
    /// </summary>
    public bool IsBlockingLessons(Appointment appointment)
    {
        if (appointment.cancelsLessons != null)
        {
            return appointment.cancelsLessons.Value;
        }
        
        AppointmentRule? appointmentRule = GetAppointmentRule(appointment);
        return appointmentRule != null && appointmentRule.cancelsLessons;
    }

    /// <summary>
    /// Builds one statistic per attendance status from the membership's attendances. Each flag sum
    /// counts one for every attendance whose flag is not false, and minutes late are added up.
    /// Amount counts a double lesson twice: three attendances with one status, one of them in a
    /// double lesson, give amount 4.
    /// </summary>
    private List<AttendanceStateStatistic> GenerateAttendanceStateStatistics(CourseMembership membership)
    {
        return _attendances
            .Where(attendance => attendance.coursemembershipFK == membership.id)
            .ToList()
            .GroupBy(attendance => new { attendance.attendancestatusFK })
            .Select(item => new AttendanceStateStatistic
            {
                attendancestatusFK = item.Key.attendancestatusFK,
                coursemembershipFK = membership.id,
                homeworkMissingSum = item.Sum(attendance => attendance.homeworkMissing != false ? 1 : 0),
                materialsMissingSum = item.Sum(attendance => attendance.materialsMissing != false ? 1 : 0),
                minutesLateSum = item.Sum(attendance => attendance.minutesLate),
                amount = item.Sum(attendance =>
                    IsDoubleLessonByAppointment(attendance.appointmentFK)
                        ? 2
                        : 1)
            })
            .ToList();
    }

    /// <summary>
    /// Reloads only the metadata, through the shared connection. Any failure leaves an empty list
    /// instead of throwing.
    /// </summary>
    public void InvalidateMetadata()
    {
        try
        {
            _metadata =
                _connection.Table<Metadata>()
                    .ToImmutableList();
        }
        catch
        {
            _metadata = new List<Metadata>().ToImmutableList();
        }
    }

    /// <summary>
    /// Replaces every cached table from the given connection, or from _connection when none is
    /// passed. Several tables are decrypted right after being read, each with the same encryption
    /// state.
    /// </summary>
    private void InvalidateAll(SQLiteConnection? connection = null)
    {
        if (connection == null)
        {
            connection = _connection;
        }
        
        try
        {
            _metadata =
                connection.Table<Metadata>()
                    .ToImmutableList();
        }
        catch (Exception)
        {
            _metadata = new List<Metadata>().ToImmutableList();
        }

        var encryptionState = GetEncryptionState();
        try
        {
            _appointments =
                connection.Table<Appointment>()
                    .ToImmutableList();
        }
        catch (OverflowException exception)
        {
            // An OverflowException whose message mentions TimeSpan is answered by loading the
            // appointments through FixAppointmentsWithMixedFormat instead.
            if (exception.Message.Contains("TimeSpan"))
            {
                _appointments = FixAppointmentsWithMixedFormat(connection);
            }
        }
        
        try
        {
            _appointmentRules =
                connection.Table<AppointmentRule>()
                    .ToImmutableList();
        }
        catch (OverflowException exception)
        {
            // Appointment rules use the same TimeSpan fallback as appointments.
            if (exception.Message.Contains("TimeSpan"))
            {
                _appointmentRules = FixAppointmentRulesWithMixedFormat(connection);
            }
        }
        
        _attendances =
            connection.Table<Attendance>()
                .ToImmutableList();
        DecryptAttendances(encryptionState);
        
        _checklists =
            connection.Table<Checklist>()
                .ToImmutableList();
        _checklistEntries =
            connection.Table<ChecklistEntry>()
                .ToImmutableList();
        _contacts =
            connection.Table<Contact>()
                .ToImmutableList();
        DecryptContacts(encryptionState);

        _coursesWithTerms =
            connection.Table<Course>()
                .ToImmutableList();
        _courseAncestries =
            connection.Table<CourseAncestry>()
                .ToImmutableList();
        // Keeps only the courses whose id is no course ancestry's parentId, so this depends on
        // _courseAncestries being loaded just above. For example, a course with id 5 is dropped if
        // any ancestry has parentId 5.
        _coursesWithoutTerms = _coursesWithTerms
            .Where(course => !_courseAncestries
                .Any(courseAncestry => courseAncestry.parentId == course.id))
            .ToImmutableList();
        _courseMemberships =
            connection.Table<CourseMembership>()
                .ToImmutableList();
        DecryptCourseMemberships(encryptionState);
        _gradingCriterias =
            connection.Table<GradingCriteria>()
                .ToImmutableList();
        _gradingRecords =
            connection.Table<GradingRecord>()
                .ToImmutableList();
        DecryptGradingRecords(encryptionState);


        _repetitionTypes =
            connection.Table<RepetitionType>()
                .ToImmutableList();
        _blockerEvents =
            connection.Query<BlockerEvents>
                    ("SELECT * FROM BlockerEvents")
                .ToImmutableList();
        try
        {
            // The first query reads the gender column. If it fails, for example on a table without
            // that column, the second query reads the same columns minus gender. Neither query
            // selects a picture, and the picture cache below starts empty.
            _students =
                connection.Query<Student>
                        ("SELECT id, firstName, lastName, address, studentId, birthday, remark, gender " +
                         "FROM Student")
                    .ToList()
                    .ToImmutableList();
        }
        catch (Exception)
        {
            _students =
                connection.Query<Student>
                        ("SELECT id, firstName, lastName, address, studentId, birthday, remark" + 
                         " FROM Student")
                    .ToList()
                    .ToImmutableList();
        }
        
        DecryptStudents(encryptionState);
        _studentPictures =
            new List<Student>().ToImmutableList();
        // DISTINCT drops rows that are identical in every column.
        _examsDueInAppointment = 
            connection.Query<ExamsDueInAppointment>("SELECT DISTINCT * FROM ExamsDueInAppointment")
                .ToImmutableList();
        // A failure to read one of these three tables leaves an empty list rather than stopping
        // the load.
        try
        {
            _remarkStatuus = connection.Table<RemarkStatus>().ToList().ToImmutableList();
        }
        catch (Exception)
        {
            _remarkStatuus = new List<RemarkStatus>().ToImmutableList();
        }

        try
        {
            _attendanceRemarks = connection.Table<AttendanceRemark>().ToList().ToImmutableList();
        }
        catch (Exception)
        {
            _attendanceRemarks = new List<AttendanceRemark>().ToImmutableList();
        }

        try
        {
            _gradingKeys = connection.Table<GradingKey>().ToList().ToImmutableList();
        }
        catch (Exception)
        {
            _gradingKeys = new List<GradingKey>().ToImmutableList();
        }

        // Every table was just reloaded, so the pending table types are cleared rather than
        // invalidated again by InvalidateNecessaryTables.
        _transactionUpdateTypes.Clear();
    }
}
