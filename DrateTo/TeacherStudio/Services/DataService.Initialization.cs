/*
 * Opens, resets, restores and migrates the app's local SQLite database. InitConnection either
 * creates a fresh database or calls InitDb, which finds the schema version, upgrades it through
 * UpdateDB, loads the data into memory and raises Initialized. A sync import runs through
 * RestoreFromSyncFolder. First ResetConnection moves the current file to a temporary backup and
 * runs setup lines. Then GetSortedImports orders the JSON files, and if an exception escapes,
 * ReconnectToDBBackup copies the backup back. The migration helpers rewrite rows from older
 * data-model versions through a caller-supplied SQLiteConnection.
 */
using System.Linq;

namespace DrateTo.TeacherStudio.Services
{
    using DrateTo.ServiceInterfaces;
    using DrateTo.TeacherStudio.Localization;
    using DrateTo.TeacherStudio.Models;
    using Microsoft.Extensions.Logging;
    using System;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.IO;
    using System.Text.Json.Serialization.Metadata;
    using System.Threading.Tasks;
    using DrateTo.TeacherStudio.ServiceInterfaces;
    using SQLite;

    public partial class DataService : IDataService
    {
        /// <summary>
        /// Turns each old appointment rule into one of two kinds. A rule with a courseFK becomes a
        /// lesson rule whose appointments become lessons; any other rule stays an appointment rule
        /// with its appointments re-linked.
        /// </summary>
        private void MigrateAppointmentsFrom15To16(SQLiteConnection connection, IList<AppointmentRuleUntilDataModel15> appointmentRules, IList<AppointmentUntilDataModel15> appointments)
        {
            foreach (var appointmentRule in appointmentRules)
            {
                // Appointments are matched to a rule by appointmentruleFK; an appointment whose
                // key matches no rule in the list is not handled by this method.
                var appointmentsOfRule = appointments.Where(appointment => appointment.appointmentruleFK == appointmentRule.id).ToList();
                if (appointmentRule.courseFK != null)
                {
                    // The rule's span comes from its appointments when it has any, and from its
                    // own fields otherwise. For appointments Mon 08:00–09:00 and Fri 10:00–11:30,
                    // startsAt is Mon 08:00 and endsAt is Fri 11:30. The lesson rule then gets
                    // days Mon to Fri and times 08:00 and 11:30.
                    var startsAt = appointmentsOfRule.Count > 0 ? appointmentsOfRule.Min(appointment => appointment.startsAt) : appointmentRule.startsAt;
                    var endsAt = appointmentsOfRule.Count > 0 ? appointmentsOfRule.Max(appointment => appointment.endsAt) : appointmentRule.endsAt;
                    var lessonRule = MigrateLessonRule(connection, appointmentRule, startsAt.Date, endsAt.Date, startsAt.TimeOfDay, endsAt.TimeOfDay);
                    foreach (var appointment in appointmentsOfRule)
                    {
                        MigrateLesson(connection, appointment, lessonRule);
                    }
                }
                else
                {
                    var newAppointmentRule = MigrateAppointmentRule(connection, appointmentRule);
                    foreach (var appointment in appointmentsOfRule)
                    {
                        MigrateAppointment(connection, appointment, newAppointmentRule);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the fields added in model 18 on GradingRecord rows that already exist under the
        /// same id as each old record.
        /// </summary>
        private void MigrateGradesFrom17To18(SQLiteConnection connection, IList<GradingRecordUntilDataModel17> gradingRecords)
        {
            foreach (var grade in gradingRecords)
            {
                // sqlite-net's Get throws when no row has the key, so every old record needs a
                // matching new row.
                var newGrade = connection.Get<GradingRecord>(grade.id);
                    
                // Only grades linked to an attendance get a new date, taken from the first day of
                // that attendance's appointment; other rows keep their current date.
                if (grade.attendanceFK != null)
                {
                    var attendance = connection.Get<Attendance>(grade.attendanceFK.Value);
                    var appointment = connection.Get<Appointment>(attendance.appointmentFK); 
                    newGrade.date = appointment.firstDay.Date;
                }
                
                // The student is reached through the grade's course membership, because old
                // records point at the membership and not at the student.
                var courseMembership = connection.Get<CourseMembership>(grade.coursemembershipFK);
                var student = connection.Get<Student>(courseMembership.studentFK);
                newGrade.studentFk = student.id;
                connection.Update(newGrade);
            }
        }

        /// <summary>
        /// Closes the connection, copies the database file to the temporary folder and deletes the
        /// original, then reopens and runs setup lines for dbVersion. It returns the backup's file
        /// name, or an empty string when there was no file or the move failed.
        /// </summary>
        public async Task<string> ResetConnection(int dbVersion)
        {
            string dbBackup = string.Empty;
            await CloseConnection();
            var folder = await _storageService.GetLocalFolder();
            var dbFile = await folder.GetFileAsync(DBName);
            if (dbFile != null)
            {
                // Rename the DB file to avoid that it's accessed while in sync import mode
                try
                {
                    dbFile.ExcludeFromAutomaticBackup();
                    // The random name keeps repeated resets apart, and overwrite: false makes the
                    // copy throw rather than clobber an existing file.
                    dbBackup = "dbb" + Path.GetRandomFileName();
                    var tempFolder = await _storageService.GetTemporaryFolder();
                    await dbFile.CopyAsync(tempFolder, dbBackup, overwrite: false);
                    // The copy must succeed before the delete runs; if either step fails, the old
                    // database is opened again untouched and no backup name is returned, so the
                    // import is skipped.
                    await dbFile.DeleteAsync();
                }
                catch (Exception e)
                {
                    await _messageBoxService.ShowAsync(Resources.FileInUse + "\n" + e.Message, Resources.SyncImportFailedCaption);
                    await OpenConnection();
                    return string.Empty;
                }
            }
            await OpenConnection();
            // The setup lines run on the async connection, so OpenConnection must come first.
            var setupLines = await GenerateExecutionLinesFromFile(false, 1, dbVersion);
            await ExecuteLinesAsync(this._asyncConnection, setupLines);
            return dbBackup;
        }

        /// <summary>
        /// Copies the named backup from the temporary folder over the database file and reopens the
        /// connection. If the backup is not found, the method returns early.
        /// </summary>
        public async Task ReconnectToDBBackup(string dbFilename)
        {
            await CloseConnection();

            var tempFolder = await _storageService.GetTemporaryFolder();
            var restoreDbFile = await tempFolder.GetFileAsync(dbFilename);

            if (restoreDbFile == null)
            {
                return;
            }

            var localFolder = await _storageService.GetLocalFolder();
            var dbFile = await localFolder.GetFileAsync(DBName);
            dbFile?.ExcludeFromAutomaticBackup();

            // A missing database file is created empty first, so that CopyAndReplaceAsync has a
            // target.
            if (dbFile == null)
            {
                dbFile = await localFolder.CreateFileAsync(DBName, CreationCollisionOption.ReplaceExisting);
                dbFile.ExcludeFromAutomaticBackup();
            }


            await restoreDbFile.CopyAndReplaceAsync(dbFile);
            try
            {
                await restoreDbFile.DeleteAsync();
            }
            catch (Exception)
            {
                // Its ok if deletion fails
            }

            await OpenConnection();
        }

        /// <summary>
        /// Picks between CreateDb and InitDb. An absent or zero-byte database file leads to a new
        /// database; any other file is opened and upgraded.
        /// </summary>
        public async Task InitConnection(Func<string, bool, Task> backupDb)
        {
            bool createDB = false;

            IStorageFolderWrapper localFolder = await _storageService.GetLocalFolder();

            var oldDbFile = await localFolder.GetFileAsync(OldDBName);
            // The old-named file is renamed only when no file with the current name exists; if
            // both exist, the current one wins and the old one stays as it is.
            if (oldDbFile != null)
            {
                var dbFile = await localFolder.GetFileAsync(DBName);
                if (dbFile == null)
                {
                    // If no db-file exists - rename the old one.
                    await oldDbFile.Rename(DBName);
                }
            }

            var file = await localFolder.GetFileAsync(DBName);
            if (file != null)
            {
                file.ExcludeFromAutomaticBackup();
                // Check if zero-byte - in that case we create an entirely new one.
                if (await file.GetSizeAsync() == 0)
                {
                    // The empty file is renamed aside rather than deleted, and the dots from
                    // GetRandomFileName are stripped from the suffix.
                    await file.Rename("zero_db_" + Path.GetRandomFileName().Replace(".", ""));
                    createDB = true;
                }
            }
            else
            {
                createDB = true;
            }

            if (createDB)
            {
                await CreateDb();
            }
            else
            {
                await InitDb(backupDb);
            }
        }

        /// <summary>
        /// Opens both the sync and async connections, then works out the schema version. The
        /// version comes from the Metadata table, or from the loaded data when the table can't be
        /// read or gives no version. After UpdateDB it reloads the data and updates the holidays.
        /// </summary>
        private async Task InitDb(Func<string, bool, Task> backupDb)
        {
            _connection = CreateConnection();
            _asyncConnection = await CreateAsyncConnection();
            
            ProtectAgainstWriteAheadLogging(_connection);
            CheckConnection(false);
            int? version = null;
            bool determineVersion;
            try
            {
                // An exception here, for example when the table is absent, is caught below and
                // leads to inferring the version from the data.
                _metadata = _connection.Table<Metadata>().ToImmutableList();
                version = GetSchemaVersion();
                determineVersion = version == null;
            }
            catch (Exception)
            {
                determineVersion = true;
            }

            if (determineVersion)
            {
                // DetermineDataModelVersion needs the data loaded first.
                await LoadInMemory();
                version = DetermineDataModelVersion();
            }

            await UpdateDB(backupDb, false, version);

            // The data is loaded again because UpdateDB may have changed rows since the first
            // load.
            await LoadInMemory();
            await UpdateHolidays();

            // Initialized fires only after the data is loaded and the holidays are updated.
            Initialized?.Invoke(this, new());
            _settingsService.CurrentVersion = _applicationInfoService.GetApplicationVersion();
        }

        /// <summary>
        /// Maps each JSON file, except those whose names start with "Holiday", to the model type
        /// named by its DisplayName in the Models assembly. The files are ordered by that type's
        /// GetUpdateOrder.
        /// </summary>
        private async Task<Dictionary<IStorageFileWrapper, Type>> GetSortedImports(IStorageFolderWrapper unsyncFolder)
        {
            // Sort all types that are in the backup by their update order - this ensures that we can import all data 
            // without breaking the referential integrity.
            var importFiles = (await unsyncFolder.GetFilesAsync()).Where(file => file.Name.EndsWith(".json") && !file.Name.StartsWith("Holiday"));

            // A throwaway instance is created only to read GetUpdateOrder. A file name that
            // matches no type makes Type.GetType return null and CreateInstance throw, which ends
            // in RestoreFromSyncFolder's catch.
            return
                importFiles
                    .Select(file => (file, type: Type.GetType("DrateTo.TeacherStudio.Models." + file.DisplayName + ",Models")))
                    .Select(a => (a, instance: (Model)Activator.CreateInstance(a.type)))
                    .OrderBy(a => a.instance.GetUpdateOrder())
                    .Select(a => (a.a.file, a.a.type))
                    .ToDictionary(element => element.file, element => element.type);
        }
        
        /// <summary>
        /// Returns false when there is no backup or PerformImport reports failure. It returns true
        /// on success and also after an exception, once the backup has been copied back and the
        /// error shown.
        /// </summary>
        public async Task<bool> RestoreFromSyncFolder(IStorageFolderWrapper folder, MetaData metadata)
        {
            // Reset DB and return backup
            string dbBackup = await ResetConnection(metadata.datamodelVersion);

            try
            {
                // An empty name means ResetConnection had no database file to back up (the freshly
                // set-up database stays), or the copy or delete failed (the old database is open
                // again); with nothing to roll back to, the import is skipped.
                if (String.IsNullOrEmpty(dbBackup))
                {
                    return false;
                }

                // StartImport and FinishImport bracket the import. Metadata is invalidated before
                // FinishImport and before the forced upgrade.
                StartImport();
                var sortedImports = await GetSortedImports(folder);

                if (!await PerformImport(sortedImports, dbBackup, metadata))
                {
                    return false;
                }

                InvalidateMetadata();
                FinishImport();
                // With force set and no backup callback, UpdateDB brings the imported rows up from
                // the sender's data-model version.
                await UpdateDB(null, force: true, metadata.datamodelVersion);
                await LoadInMemory();
            }
            catch (Exception e)
            {
                // The backup is restored before logging and showing the message, so the old data
                // is back in place whatever the user does next.
                await ReconnectToDBBackup(dbBackup);
                this._logger.LogError(e, "Sync - Import failed");
                
                await _messageBoxService.ShowAsync(e.Message, Resources.SyncImportFailedCaption);

            }

            return true;
        }

        /// <summary>
        /// Returns the license id for the current platform; Apple is checked first, and a platform
        /// that matches no branch throws.
        /// </summary>
        private string GetLicenseId()
        {
            if (_platformService.IsApple)
            {
                return "UNLIMITEDCOURSES";
            }
            if (_platformService.IsAndroid)
            {
                return "full_unlimited_license";
            }
            if (_platformService.IsUWP || _platformService.IsDesktop)
            {
                return "UnlimitedCourses";
            }
            throw new NotSupportedException("LicenseId unknown");
        }
        
        // AOT-safe JSON serialization: map types to their generated JsonTypeInfo
        private static JsonTypeInfo GetTypeInfoForImportType(Type type)
        {
            // Returns the source-generated metadata from ModelSerializerContext for the exact
            // type. A subclass or any unlisted type falls through to the NotSupportedException, so
            // each new import type needs its own line here.
            if (type == typeof(Appointment)) return ModelSerializerContext.Default.Appointment;
            if (type == typeof(AppointmentUntilDataModel10)) return ModelSerializerContext.Default.AppointmentUntilDataModel10;
            if (type == typeof(AppointmentUntilDataModel11)) return ModelSerializerContext.Default.AppointmentUntilDataModel11;
            if (type == typeof(AppointmentUntilDataModel15)) return ModelSerializerContext.Default.AppointmentUntilDataModel15;
            if (type == typeof(AppointmentRule)) return ModelSerializerContext.Default.AppointmentRule;
            if (type == typeof(AppointmentRuleUntilDataModel10)) return ModelSerializerContext.Default.AppointmentRuleUntilDataModel10;
            if (type == typeof(AppointmentRuleUntilDataModel15)) return ModelSerializerContext.Default.AppointmentRuleUntilDataModel15;
            if (type == typeof(Attendance)) return ModelSerializerContext.Default.Attendance;
            if (type == typeof(AttendanceRemark)) return ModelSerializerContext.Default.AttendanceRemark;
            if (type == typeof(Course)) return ModelSerializerContext.Default.Course;
            if (type == typeof(CourseAncestry)) return ModelSerializerContext.Default.CourseAncestry;
            if (type == typeof(CourseUntilDataModel10)) return ModelSerializerContext.Default.CourseUntilDataModel10;
            if (type == typeof(CourseMembership)) return ModelSerializerContext.Default.CourseMembership;
            if (type == typeof(Student)) return ModelSerializerContext.Default.Student;
            if (type == typeof(StudentUntilDataModel6)) return ModelSerializerContext.Default.StudentUntilDataModel6;
            if (type == typeof(StudentUntilDataModel12)) return ModelSerializerContext.Default.StudentUntilDataModel12;
            if (type == typeof(GradingCriteria)) return ModelSerializerContext.Default.GradingCriteria;
            if (type == typeof(GradingCriteriaUntilDataModel16)) return ModelSerializerContext.Default.GradingCriteriaUntilDataModel16;
            if (type == typeof(GradingRecord)) return ModelSerializerContext.Default.GradingRecord;
            if (type == typeof(GradingRecordUntilDataModel16)) return ModelSerializerContext.Default.GradingRecordUntilDataModel16;
            if (type == typeof(GradingRecordUntilDataModel17)) return ModelSerializerContext.Default.GradingRecordUntilDataModel17;
            if (type == typeof(Checklist)) return ModelSerializerContext.Default.Checklist;
            if (type == typeof(GradingKey)) return ModelSerializerContext.Default.GradingKey;
            if (type == typeof(ChecklistEntry)) return ModelSerializerContext.Default.ChecklistEntry;
            if (type == typeof(Contact)) return ModelSerializerContext.Default.Contact;
            if (type == typeof(Holiday)) return ModelSerializerContext.Default.Holiday;
            if (type == typeof(BlockerEvents)) return ModelSerializerContext.Default.BlockerEvents;
            if (type == typeof(Metadata)) return ModelSerializerContext.Default.Metadata;
            if (type == typeof(RemarkStatus)) return ModelSerializerContext.Default.RemarkStatus;
            throw new NotSupportedException($"Type {type.FullName} is not supported for AOT-safe deserialization.");
        }
    }
}
