/*
 * Walks course ancestry links to find root courses and term chains, and answers checklist,
 * appointment and grade questions from the in-memory lists this partial class shares
 * (_courseAncestries, _coursesWithTerms, _appointments, _attendances, _gradingRecords,
 * _checklists). It also opens SQLite connections that store dates and time spans as text and
 * enforce foreign keys. GenerateExecutionLinesFromFile gathers SQL lines from numbered asset
 * files, and ExecuteLinesAsync runs them in one transaction. There, "#check_N" / "#endcheck_N"
 * markers skip passes an imported version already contains. For passes 6 and 8 the markers also
 * snapshot legacy-shaped rows so they can be rewritten after that pass's SQL runs. The Migrate*
 * methods load the new-shaped row by the legacy id, copy fields across and write it back.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using SQLite;

namespace DrateTo.TeacherStudio.Services
{
    public partial class DataService : IDataService
    {
        /// <summary>
        /// Climbs the ancestry links from the course's id, each time taking the first
        /// CourseAncestry whose courseId matches and moving to its parentId. The result is the last
        /// parent found, or null when the course has no ancestry entry. Example: 3 has parent 2 and
        /// 2 has parent 1, which has no entry; the loop visits 3, 2, 1 and returns course 1. The
        /// loop ends only on reaching a course without an ancestry entry.
        /// </summary>
        public Course GetRootCourse(Course course)
        {
            Course result = null;
            CourseAncestry courseAncestry = null;
            int tempCourseId = course.id;
            do
            {
                courseAncestry = _courseAncestries.Where(
                    (CourseAncestry ca) => ca.courseId == tempCourseId).FirstOrDefault();
                if (courseAncestry is not null)
                {
                    // Overwritten on every step, so only the topmost parent counts; it is null if
                    // that parent is not in _coursesWithTerms.
                    result = _coursesWithTerms.FirstOrDefault(
                        (Course course_) => course_.id == courseAncestry.parentId);
                    tempCourseId = courseAncestry.parentId;
                }
            }
            while (courseAncestry is not null);
            return result;
        }

        public IList<Course> GetTerms(Course course)
        {
            return GetTerms(course.id);
        }

        /// <summary>
        /// Builds the whole term chain ordered from oldest to newest. First it climbs to the
        /// ancestors, inserting each one at the front. Then it adds the course itself. Then it
        /// walks downward, following the first ancestry whose parentId is the current id. Example:
        /// with links 2→1 and 3→2, asking for 2 gives [1, 2, 3]. Only one child per level is
        /// followed.
        /// </summary>
        public IList<Course> GetTerms(int courseId)
        {
            List<Course> terms = new();
            CourseAncestry courseAncestry = null;
            int originalCourseId = courseId;
            do
            {
                courseAncestry = _courseAncestries.Where(
                    (CourseAncestry ca) => ca.courseId == courseId).FirstOrDefault();
                if (courseAncestry is not null)
                {
                    // Inserting at index 0 keeps older terms first while the walk moves upward.
                    terms.Insert(0, _coursesWithTerms.FirstOrDefault(
                        (Course course_) => course_.id == courseAncestry.parentId));
                    courseId = courseAncestry.parentId;
                }
            }
            while (courseAncestry is not null);
            // The course itself comes from the database rather than _coursesWithTerms, so it is in
            // the list even when the cache lacks it.
            Course ownCourse = _connection.Get<Course>(originalCourseId);
            terms.Add(ownCourse);
            // Resets to the starting id so the downward walk begins from the requested course, not
            // from the topmost ancestor.
            courseId = originalCourseId;
            do
            {
                courseAncestry = _courseAncestries.Where(
                    (CourseAncestry ca) => ca.parentId == courseId).FirstOrDefault();
                if (courseAncestry is not null)
                {
                    terms.Add(GetCourse(courseAncestry.courseId));
                    courseId = courseAncestry.courseId;
                }
            }
            while (courseAncestry is not null);
            return terms;
        }

        /// <summary>
        /// Returns the first checklist attached to the appointment, or null when there is none.
        /// </summary>
        public Checklist GetTodoList(Appointment appointment)
        {
            return _checklists.Where(
                (Checklist checklist) => checklist.appointmentFK == appointment.id).FirstOrDefault();
        }

        /// <summary>
        /// Joins the remarks of the checklist's entries with newlines, in the order
        /// GetChecklistEntries yields them, and returns an empty string for no entries. Example:
        /// remarks "a" and "b" give "a\nb".
        /// </summary>
        public string GetTodos(Checklist checklist)
        {
            string todoList = string.Empty;
            foreach (ChecklistEntry checklistEntry in GetChecklistEntries(checklist))
            {
                // A separator is added only once text exists, so there is no leading newline; if
                // the first remark is empty, the next one also gets no newline before it.
                if (!string.IsNullOrEmpty(todoList))
                {
                    todoList += Environment.NewLine;
                }
                todoList += checklistEntry.remark;
            }
            return todoList;
        }

        public bool HasAppointments()
        {
            return _appointments.Any();
        }

        /// <summary>
        /// True when the course has at least one appointment rule.
        /// </summary>
        public bool HasAppointments(Course course)
        {
            return GetAppointmentRules(course).Count > 0;
        }

        public bool HasBeenExamined(GradingCriteria gradingCriteria, CourseMembership courseMembership)
        {
            return GetGradingRecord(gradingCriteria, courseMembership) is not null;
        }

        public bool HasBeenExaminedInThisLesson(GradingCriteria gradingCriteria, Attendance attendance)
        {
            return GetGradingRecord(gradingCriteria, attendance) is not null;
        }

        /// <summary>
        /// Returns true as soon as any attendance of the appointment has a grading record. The
        /// inner test looks only at the attendance, not at the criterion. The criteria loop
        /// therefore only decides the answer by making it false when the course has no non-category
        /// criteria.
        /// </summary>
        public bool HasGrades(Course course, Appointment appointment)
        {
            IEnumerable<GradingCriteria> gradingCriterias = GetGradingCriterias(course).Where(
                (GradingCriteria gradingCriteria) => !gradingCriteria.isCategory);
            List<Attendance> attendances = _attendances.Where(
                (Attendance attendance) => attendance.appointmentFK == appointment.id).ToList();
            foreach(GradingCriteria gradingCriteria in gradingCriterias)
            {
                foreach (Attendance attendance in attendances)
                {
                    if (_gradingRecords.Any(
                        (GradingRecord gradingRecord) => gradingRecord.attendanceFK == attendance.id))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// GetTerms always includes the course itself, so a count above one means at least one
        /// earlier or later term exists.
        /// </summary>
        public bool HasTerms(Course course)
        {
            return GetTerms(course).Count > 1;
        }

        private SQLiteConnection CreateConnection()
        {
            _logger.LogInformation("CreateConnection called");
            // storeDateTimeAsTicks false makes sqlite-net store DateTime values as text, which the
            // SQL script lines must match.
            SQLiteConnection connection = new(DBPath, storeDateTimeAsTicks: false);
            // StoreTimeSpanAsTicks is set through reflection so TimeSpan columns are also stored
            // as text; if GetProperty found no such property, SetValue would throw here.
            PropertyInfo propertyInfo = typeof(SQLiteConnection).GetProperty("StoreTimeSpanAsTicks");
            propertyInfo.SetValue(connection, false, null);
            // SQLite leaves foreign key enforcement off on each new connection, so it is switched
            // on for every connection created.
            connection.Execute("PRAGMA foreign_keys = ON");
            return connection;
        }

        private async Task<SQLiteAsyncConnection> CreateAsyncConnection()
        {
            _logger.LogInformation("CreateAsyncConnection called");
            SQLiteAsyncConnection asyncConnection = new(DBPath, storeDateTimeAsTicks: false);
            SQLiteConnectionWithLock connection = asyncConnection.GetConnection();
            PropertyInfo propertyInfo = typeof(SQLiteConnection).GetProperty("StoreTimeSpanAsTicks");
            propertyInfo.SetValue(connection, false, null);
            await asyncConnection.ExecuteAsync("PRAGMA foreign_keys = ON");
            return asyncConnection;
        }

        /// <summary>
        /// Collects script lines pass by pass starting at beginAtPass. Each pass reads Data/db_N,
        /// then Data/data_N when demo data is wanted and not deleted, and Data/de_data_N too for
        /// German. Collection stops after stopAtPass, or when a read fails with an IOException,
        /// which includes FileNotFoundException. Example: db_1 to db_9 exist and beginAtPass is 7;
        /// passes 7, 8 and 9 are read and the missing db_10 ends the loop.
        /// </summary>
        private async Task<IList<string>> GenerateExecutionLinesFromFile(bool includeDemoData, int beginAtPass = 1, int? stopAtPass = null)
        {
            _logger.LogInformation(
                $"GenerateExecutionLinesFromFile: beginAtPass={beginAtPass}, stopAtPass={stopAtPass?.ToString() ?? "null"}, includeDemoData={includeDemoData}");
            List<string> result = new();
            int pass = beginAtPass;
            var filesToGo = true;
            while (filesToGo)
            {
                try
                {
                    await CollectLines($"Data/db_", result, pass);

                    if (includeDemoData & !_settingsService.DemoDataDeleted)
                    {
                        await CollectLines($"Data/data_", result, pass);
                        if (_settingsService.Language == "de")
                        {
                            await CollectLines($"Data/de_data_", result, pass);
                        }
                    }

                    if (stopAtPass.HasValue && stopAtPass.Value == pass)
                    {
                        return result;
                    }
                    pass++;
                }
                catch (Exception exn)
                {
                    // A missing data_N after db_N was read still returns, so the db lines of that
                    // last pass stay in the result without their demo data.
                    if (exn is FileNotFoundException || exn is IOException)
                    {
                        //  File was not found -> We need to stop the process
                        return result;
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The asset name is the base plus the pass number, e.g. "Data/db_" and 3 give "Data/db_3";
        /// all lines are appended in file order.
        /// </summary>
        private async Task CollectLines(string uriBase, List<string> result, int pass)
        {
            IStorageService storageService = IoC.GetService<IStorageService>();

            string uri = (uriBase + pass.ToString());
            result.AddRange(await _assetsService.ReadLinesFromFileAsync(uri));
        }


        /// <summary>
        /// Moves a demo rule to new dates and re-spaces its appointments 7 or 14 days apart from
        /// newFirstDay, in the order the table returns them. Each appointment becomes a single day.
        /// Afterwards the _appointments cache is reloaded and the rule is saved. Example: a
        /// two-weekly rule with three appointments gets days 0, 14 and 28 after newFirstDay.
        /// </summary>
        private void RescheduleWeeklyDemoAppointments(SQLiteConnection connection,
            AppointmentRule appointmentRule, DateTime newFirstDay, DateTime newLastDay)
        {
            appointmentRule.firstDay = newFirstDay;
            appointmentRule.lastDay = newLastDay;

            int dayInterval = 7; // jede Woche
            if (appointmentRule.frequency == (int)AppointmentRuleRepetitionEnum.EveryTwoWeeks)
            {
                dayInterval = 14;
            }

            List<Appointment> appointments = connection.Table<Appointment>()
                .Where(a => a.appointmentruleFK == appointmentRule.id)
                .ToList();
            for (int i = 0; i < appointments.Count; i++)
            {
                Appointment appointment = appointments[i];
                appointment.firstDay = newFirstDay.AddDays(dayInterval * i);
                appointment.lastDay = appointment.firstDay;
                UpdateObject(connection, appointment);
            }
            // The cache is refreshed because later reads through _appointments would otherwise see
            // the old dates.
            _appointments = connection.Table<Appointment>().ToImmutableList();

            UpdateObject(connection, appointmentRule);

            // Every grading record tied to an attendance, not only those of this rule, has its
            // date reset to the date of its appointment, so grades follow the moved appointments.
            foreach (GradingRecord gradingRecord in connection.Table<GradingRecord>().ToImmutableList())
            {
                if (gradingRecord.attendanceFK.HasValue)
                {
                    Attendance attendance = connection.Get<Attendance>(gradingRecord.attendanceFK.Value);
                    Appointment appointment = connection.Get<Appointment>(attendance.appointmentFK);
                    gradingRecord.date = appointment.firstDay.Date;
                    connection.Update(gradingRecord);
                }
            }
        }

        /// <summary>
        /// Moves oldDate by the difference in years and in week-of-year numbers so it lands in
        /// now's week on the same weekday. Example: a year difference of 1 and a week difference of
        /// 3 add one year, then 21 days. If IsWeekEnd reports the result as a weekend, two days are
        /// added.
        /// </summary>
        private DateTime GetMatchingDateForCurrentWeek(DateTime now, DateTime oldDate)
        {
            int yearDifference = (now.Year - oldDate.Year);
            int weekDifference = now.WeekOfYear() - oldDate.WeekOfYear();

            DateTime newDate = oldDate;
            newDate = newDate.AddYears(yearDifference)
                    .AddDays(weekDifference * 7);

            if (newDate.IsWeekEnd())
            {
                newDate = newDate.AddDays(2);
            }

            return newDate;
        }

        private async Task ExecuteLinesAsync(SQLiteAsyncConnection asyncConnection, IList<string> allLines, int? importedVersion = null)
        {
            string infoTitle = string.Empty;
            string infoMessage = string.Empty;

            await asyncConnection.ExecuteAsync("PRAGMA foreign_keys = OFF");

            try
            {
                // All lines run in one transaction, so a failing line rolls back every pass in
                // this call.
                await asyncConnection.RunInTransactionAsync((connection) =>
                {
                    // skipData is set by a "#check" marker and cleared by the next "#endcheck";
                    // lines between them are not executed while it is set.
                    bool skipData = false;

                    // These snapshots hold rows read in the legacy shape before pass 6 or 8
                    // changes the tables; the matching "#endcheck" hands them to the migration.
                    ImmutableList<AppointmentRuleUntilDataModel15> AppointmentRuleUntilDataModel15List = null;
                    ImmutableList<AppointmentUntilDataModel15> oldAppointments = null;
                    ImmutableList<GradingRecordUntilDataModel17> oldGradingRecords = null;

                    // Empty lines and SQL comment lines beginning with "--" are dropped; lines
                    // beginning with "#" are markers and are never executed.
                    foreach (string line in allLines.Where((line_) => !string.IsNullOrEmpty(line_) && !line_.StartsWith("--") && !string.IsNullOrEmpty(line_)))
                    {
                        string localLine = line;
                        bool isNotComment = !localLine.StartsWith("#");

                        if (localLine.StartsWith("#check"))
                        {
                            // The pass number is the text after the first underscore, e.g.
                            // "#check_6" gives "6"; a "#check" line without an underscore throws
                            // and ends the whole run through the catch below.
                            string pass = localLine.Split('_')[1];

                            // When importedVersion is null these comparisons are false, so no pass
                            // is skipped by version and every pass runs.
                            if (pass == "1" && importedVersion >= 11)
                            {
                                skipData = true;
                            }

                            if (pass == "2" && importedVersion >= 12)
                            {
                                skipData = true;
                            }

                            if (pass == "3" && importedVersion >= 13)
                            {
                                skipData = true;
                            }

                            if (pass == "4" && importedVersion >= 14)
                            {
                                skipData = true;
                            }

                            if (pass == "5" && importedVersion >= 15)
                            {
                                skipData = true;
                            }

                            // Below version 16, probing the startsAt columns tells whether pass 6
                            // already ran. The exact "no such column: startsAt" message means the
                            // tables are in the new shape, so the pass is skipped. Any other
                            // SQLite error is rethrown.
                            if (pass == "6")
                            {
                                if (importedVersion >= 16)
                                {
                                    skipData = true;
                                }
                                else
                                {
                                    try
                                    {
                                        // These queries serve as a probe only; their results are
                                        // discarded, and they throw when the column no longer
                                        // exists.
                                        connection.Query<AppointmentRuleUntilDataModel15>("SELECT startsAt FROM AppointmentRule");
                                        connection.Query<AppointmentUntilDataModel15>("SELECT startsAt FROM Appointment");

                                        AppointmentRuleUntilDataModel15List = connection.Table<AppointmentRuleUntilDataModel15>().ToImmutableList();
                                        oldAppointments = connection.Table<AppointmentUntilDataModel15>().ToImmutableList();
                                    }
                                    catch (SQLiteException sqliteExn)
                                    {
                                        if (sqliteExn.Message.Equals("no such column: startsAt"))
                                        {
                                            skipData = true;
                                        }
                                        else
                                        {
                                            throw;
                                        }
                                    }

                                }
                            }

                            if (pass == "7" && importedVersion >= 17)
                            {
                                skipData = true;
                            }

                            if (pass == "8")
                            {
                                if (importedVersion >= 18)
                                {
                                    skipData = true;
                                }
                                else
                                {
                                    // Grading records are read in their version-17 shape before
                                    // pass 8 runs, so MigrateGradesFrom17To18 can rewrite them
                                    // afterward.
                                    oldGradingRecords = connection.Query<GradingRecordUntilDataModel17>("SELECT * FROM GradingRecord").ToImmutableList();
                                }
                            }

                            if (pass == "9")
                            {
                                if (importedVersion >= 19)
                                {
                                    skipData = true;
                                }
                                else
                                {
                                    _ = connection.Table<Course>().ToList();
                                    _ = connection.Table<GradingCriteria>().ToList();
                                }
                            }
                        }

                        if (localLine.StartsWith("#endcheck"))
                        {
                            // After a pass's SQL has run unskipped, the snapshots taken at its
                            // "#check" are migrated into the new table shape.
                            if (localLine.Contains("_"))
                            {
                                string pass = localLine.Split('_')[1];
                                if (pass == "6" & !skipData)
                                {
                                    MigrateAppointmentsFrom15To16(
                                        connection, AppointmentRuleUntilDataModel15List, oldAppointments);
                                }

                                if (pass == "8" & !skipData)
                                {
                                    MigrateGradesFrom17To18(connection, oldGradingRecords);
                                }
                            }

                            // Every "#endcheck", with or without a pass number, clears skipping so
                            // later lines run again.
                            skipData = false;
                        }

                        if (isNotComment && !skipData)
                        {
                            // Each line with the placeholder gets a fresh GUID; several
                            // placeholders on one line share the same one.
                            if (localLine.Contains("%%metadata_id%%"))
                            {
                                localLine = localLine.Replace("%%metadata_id%%", Guid.NewGuid().ToString());
                            }

                            connection.Execute(localLine);
                        }
                    }
                });

            }
            catch (Exception exn)
            {
                // The error text combines the imported version, the version constant in code, the
                // stored settings version and the schema and data model versions read from the
                // database, followed by the exception message and stack trace. It is shown before
                // the exception is rethrown.
                infoTitle = Resources.DatabaseMigrationErrorCaption;
                int? schemaVersion = GetSchemaVersion();
                int? dataModelVersion = DetermineDataModelVersion();
                infoMessage = string.Format(Resources.DatabaseMigrationErrorMessage,
                    importedVersion, DataConstants.DataModelVersion, _settingsService.DataModelVersion, schemaVersion, dataModelVersion)
                    + "\n" + exn.Message + "\n" + exn.StackTrace;

                await _messageBoxService.ShowAsync(infoMessage, infoTitle);
                // The rethrow leaves this method before foreign keys are switched back on below.
                throw;
            }

            await asyncConnection.ExecuteAsync("PRAGMA foreign_keys = ON");

        }

        /// <summary>
        /// Loads the rule row by the legacy id and fills it with the given dates and times.
        /// isDouble is copied from the legacy rule, and frequency comes from mapping
        /// repetitiontypeFK through GetAppointmentRuleRepetition. The updated row is written back
        /// and returned.
        /// </summary>
        public AppointmentRule MigrateLessonRule(SQLiteConnection connection,
            AppointmentRuleUntilDataModel15 oldAppointmentRule, DateTime firstDay, DateTime lastDay, TimeSpan startTime, TimeSpan endTime)
        {
            AppointmentRule newAppointmentRule = connection.Get<AppointmentRule>(oldAppointmentRule.id);
            newAppointmentRule.firstDay = firstDay;
            newAppointmentRule.lastDay = lastDay;
            newAppointmentRule.startTime = startTime;
            newAppointmentRule.endTime = endTime;
            newAppointmentRule.isDouble = oldAppointmentRule.isDouble;
            newAppointmentRule.frequency = (int)oldAppointmentRule.repetitiontypeFK.GetAppointmentRuleRepetition();
            connection.Update(newAppointmentRule);
            return newAppointmentRule;
        }

        /// <summary>
        /// Rewrites a legacy lesson into the new shape, taking course and, when the lesson has
        /// none, room from the rule. A non-empty cancellation text marks it cancelled. An all-day
        /// lesson keeps a single day.
        /// </summary>
        public Appointment MigrateLesson(SQLiteConnection connection,
            AppointmentUntilDataModel15 oldAppointment, AppointmentRule newAppointmentRule)
        {
            Appointment newAppointment = connection.Get<Appointment>(oldAppointment.id);
            newAppointment.isCancelled = !string.IsNullOrEmpty(oldAppointment.cancellation);
            newAppointment.cancellation = oldAppointment.cancellation;
            newAppointment.isAllDay = AppointmentExtensions.LegacyIsAllDay(
                oldAppointment.startsAt, oldAppointment.endsAt);
            newAppointment.firstDay = oldAppointment.startsAt.Date;
            newAppointment.lastDay = newAppointment.isAllDay
                ? newAppointment.firstDay
                : oldAppointment.endsAt.Date;
            newAppointment.startTime = oldAppointment.startsAt.TimeOfDay;
            newAppointment.endTime = oldAppointment.endsAt.TimeOfDay;
            newAppointment.courseFK = newAppointmentRule.courseFK;
            newAppointment.isDouble = oldAppointment.isDouble;
            newAppointment.oneNotePage = oldAppointment.oneNotePage;
            newAppointment.preparations = oldAppointment.preparations;
            if (!string.IsNullOrEmpty(oldAppointment.room))
            {
                newAppointment.room = oldAppointment.room;
            }
            else
            {
                newAppointment.room = newAppointmentRule.room;
            }
            // A lesson counts as disconnected from its rule when it lies outside the rule's day
            // range, has different times, or has its own room differing from the rule's. Example:
            // rule 08:00–08:45 and lesson 08:00–09:30 give true. A room copied from the rule never
            // triggers this.
            newAppointment.isDisconnected = (newAppointment.firstDay < newAppointmentRule.firstDay
                || newAppointment.lastDay > newAppointmentRule.lastDay
                || newAppointment.startTime != newAppointmentRule.startTime
                || newAppointment.endTime != newAppointmentRule.endTime
                || (!string.IsNullOrEmpty(newAppointment.room)
                    && newAppointment.room != newAppointmentRule.room));
            connection.Update(newAppointment);
            return newAppointment;
        }

        /// <summary>
        /// Converts a legacy non-lesson rule into one spanning startsAt's date to endsAt's date
        /// with times taken from them and frequency EveryDay; it keeps cancelsLessons and derives
        /// isAllDay from the legacy rule.
        /// </summary>
        public AppointmentRule MigrateAppointmentRule(SQLiteConnection connection,
            AppointmentRuleUntilDataModel15 oldAppointmentRule)
        {
            AppointmentRule newAppointmentRule = connection.Get<AppointmentRule>(oldAppointmentRule.id);
            newAppointmentRule.firstDay = oldAppointmentRule.startsAt.Date;
            newAppointmentRule.lastDay = oldAppointmentRule.endsAt.Date;
            newAppointmentRule.startTime = oldAppointmentRule.startsAt.TimeOfDay;
            newAppointmentRule.endTime = oldAppointmentRule.endsAt.TimeOfDay;
            newAppointmentRule.frequency = (int)AppointmentRuleRepetitionEnum.EveryDay;
            newAppointmentRule.isAllDay = oldAppointmentRule.LegacyIsAllDay();
            newAppointmentRule.cancelsLessons = oldAppointmentRule.cancelsLessons;
            connection.Update(newAppointmentRule);
            return newAppointmentRule;
        }

        /// <summary>
        /// Like MigrateLesson, but lastDay is always endsAt's date even for all-day entries, and
        /// course, isDouble, OneNote page and preparations are left as stored. isDisconnected
        /// follows the same comparison against the rule.
        /// </summary>
        public Appointment MigrateAppointment(SQLiteConnection connection,
            AppointmentUntilDataModel15 oldAppointment, AppointmentRule newAppointmentRule)
        {
            Appointment newAppointment = connection.Get<Appointment>(oldAppointment.id);
            newAppointment.isCancelled = !string.IsNullOrEmpty(oldAppointment.cancellation);
            newAppointment.cancellation = oldAppointment.cancellation;
            newAppointment.isAllDay = AppointmentExtensions.LegacyIsAllDay(
                oldAppointment.startsAt, oldAppointment.endsAt);
            newAppointment.firstDay = oldAppointment.startsAt.Date;
            newAppointment.lastDay = oldAppointment.endsAt.Date;
            newAppointment.startTime = oldAppointment.startsAt.TimeOfDay;
            newAppointment.endTime = oldAppointment.endsAt.TimeOfDay;
            if (!string.IsNullOrEmpty(oldAppointment.room))
            {
                newAppointment.room = oldAppointment.room;
            }
            else
            {
                newAppointment.room = newAppointmentRule.room;
            }
            newAppointment.isDisconnected = (newAppointment.firstDay < newAppointmentRule.firstDay
                || newAppointment.lastDay > newAppointmentRule.lastDay
                || newAppointment.startTime != newAppointmentRule.startTime
                || newAppointment.endTime != newAppointmentRule.endTime
                || (!string.IsNullOrEmpty(newAppointment.room)
                    && newAppointment.room != newAppointmentRule.room));
            connection.Update(newAppointment);
            return newAppointment;

        }
    }
}
