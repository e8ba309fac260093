using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using Microsoft.Extensions.Logging;
using SQLite;

namespace DrateTo.TeacherStudio.Services;

public partial class DataService : IDataService
{
    /// <summary>
    /// This method is used to remove all demo data from the database.
    /// This includes demo courses and demo students.
    /// </summary>
    public void RemoveDemoData()
    {
        // Demo courses are removed first, each through DeleteTerm with its id, and demo students
        // after them. The demoData flag is read through a cast of each cached course to
        // CourseUntilDataModel10.
        foreach (
            var course in _coursesWithTerms.Where(course =>
                ((CourseUntilDataModel10)course).demoData
            )
        )
        {
            DeleteTerm(course.id);
        }

        foreach (
            var student in GetStudents("")
                .Where(student => ((StudentUntilDataModel6)student).demoData)
        )
        {
            DeleteObject<Student>(student);
        }
    }

    /// <summary>
    /// Deletes every cached membership that links the student to the course, but only when the
    /// student is not demo data, so a demo student keeps its memberships. Both ids are first loaded
    /// from the connection, and Single throws unless exactly one cached student has that id. The
    /// return value is -1 in every case.
    /// </summary>
    private int RemoveStudentFromCourse(int courseId, int studentId)
    {
        var course = _connection.Get<Course>(courseId);
        var student = _connection.Get<Student>(studentId);

        // Get all memberships of the student in this course
        foreach (
            var courseMembership in _courseMemberships.Where(cm =>
                cm.studentFK == student.id
                && cm.courseFK == course.id
                && _students
                    .Where(s_ => s_.id == student.id)
                    .Single()
                    .demoData == false
            )
        )
        {
            DeleteObject<CourseMembership>(courseMembership);
        }

        return -1;
    }

    private void Rollback()
    {
        _connection.Rollback();
    }

    public void SetTodos(int checklistId, string todos)
    {
        var checklist = _connection.Get<Checklist>(checklistId);

        var allTodos = GetChecklistEntries(checklist);

        // Get all todos that are completed
        var completedTodos = allTodos
            .Where(todo => todo.completed)
            .Select(todo => todo.remark);

        // Remove all todos
        foreach (var todo in allTodos)
        {
            DeleteObject<ChecklistEntry>(todo);
        }

        // Create new todos
        foreach (var lineString in todos.ToLines())
        {
            var todoEntry = new ChecklistEntry
            {
                checklistFK = checklist.id,
                remark = lineString,
                completed = completedTodos.Contains(lineString),
            };

            InsertObject(todoEntry);
        }
    }

    /// <summary>
    /// Upgrades only when forced or when the version (the given one, else the stored setting) is
    /// below DataConstants.DataModelVersion; otherwise nothing happens. When backupDb is supplied,
    /// it runs first with the reason text and false.
    /// </summary>
    public async Task UpdateDB(
        Func<string, bool, Task> backupDb,
        bool force = false,
        int? importedVersion = null)
    {
        _logger.LogInformation("UpdateDB started");

        int importedDbVersion =
            importedVersion ?? _settingsService.DataModelVersion;

        _logger.LogInformation("Imported version: {ImportedVersion}", importedDbVersion);

        if (force || importedDbVersion < DataConstants.DataModelVersion)
        {
            // Example: imported 15 gives "dbupdate_from_15_to_18", and force gives "forcedbupdate"
            // whatever the version.
            string reason = force ? "forcedbupdate" : $"dbupdate_from_{importedDbVersion}_to_18";

            _logger.LogInformation("Backing up database before update, reason: {Reason}", reason);
            if (backupDb is not null)
            {
                await backupDb(reason, false);
            }

            // With force and no imported version the script replays from version 2; otherwise it
            // starts one past the imported version, clamped to 2..18. Example: imported 15 gives
            // 16, imported 0 gives 2 (null uses the stored setting value instead),
            // imported 30 gives 18.
            int beginAtDBVersion = force && importedVersion == null ? 2 : Math.Max(2, Math.Min(importedDbVersion + 1, DataConstants.DataModelVersion));

            _logger.LogInformation("Beginning database update at version: {BeginAtDBVersion}", beginAtDBVersion);

            // The script lines start at beginAtDBVersion. importedVersion is passed to
            // ExecuteLinesAsync as given, so it may still be null.
            var sqlScriptLines = await GenerateExecutionLinesFromFile(false, beginAtDBVersion);

            try
            {
                // If the script throws, the exception propagates, so the version setting is not
                // written and InvalidateMetadata is not reached. The next call then meets the old
                // version and tries the upgrade again.
                await ExecuteLinesAsync(_asyncConnection, sqlScriptLines, importedVersion);

                // The dialog appears only on platforms that are neither iOS nor Android, and only
                // for an upgrade from a nonzero older version. A forced run at the current version
                // shows nothing.
                if (importedDbVersion != 0 && importedDbVersion < DataConstants.DataModelVersion && !_platformService.IsiOs && !_platformService.IsAndroid)
                {
                    await _messageBoxService.ShowAsync(
                        Localization.Resources.DBUpdateDialogMessage,
                        Localization.Resources.DBUpdateDialogTitle
                    );
                }

                // Write new data model version number
                _settingsService.DataModelVersion = DataConstants.DataModelVersion;
            }
            catch (Exception)
            {
                throw;
            }

            // Cache bypass next time the "Get" methods are called
            InvalidateMetadata();
        }
    }

    /// <summary>
    /// Builds one row per membership of the course, pairing the student with their attendance for
    /// the appointment and with the grading record for this criterion. GradingRecord is null when
    /// no record matches. A student with two memberships in the course yields two rows.
    /// </summary>
    public IList<GradeAggregate> GetGradeableStudents(
        Course course,
        Appointment appointment,
        GradingCriteria gradingCriteria
    )
    {
        var gradeableStudents = new List<GradeAggregate>();

        // Get all memberships that belong to this course
        foreach (
            var courseMembership in _courseMemberships.Where(courseMembership =>
                courseMembership.courseFK == course.id
            )
        )
        {
            // First throws if the membership points to a student missing from the cached list.
            var student = _students
                .Where(student_ => student_.id == courseMembership.studentFK)
                .First();

            var attendance = GetAttendance(courseMembership, appointment, true);

            // Matching on the attendance id ties the record to this appointment as well as to the
            // criterion.
            var gradingRecord = _gradingRecords.Where(gradingRecord_ =>
                        gradingRecord_.gradingcriteriaFK == gradingCriteria.id &&
                        gradingRecord_.attendanceFK == attendance.id
                    ).FirstOrDefault();

            var gradeAndAttendance = new GradeAggregate()
            {
                Course = course,
                Appointment = appointment,
                GradingCriteria = gradingCriteria,
                Attendance = attendance,
                GradingRecord = gradingRecord,
                Student = student,
            };

            gradeableStudents.Add(gradeAndAttendance);
        }

        return gradeableStudents;
    }

    public IList<Appointment> GenerateAppointments(AppointmentRule appointmentRule)
    {
        return GenerateAppointments(_connection, appointmentRule);
    }

    public DateTime CalculateNextDateTime(
        AppointmentRuleRepetitionEnum appointmentRuleRepetitionEnum,
        DateTime date
    )
    {
        var getNextDateTime = GetNextDateTime(appointmentRuleRepetitionEnum);
        // Throws for Once and Unknown because their step returns null.
        return getNextDateTime(date).Value;
    }

    /// <summary>
    /// Maps a repetition kind to a step function that turns one date into the next. Enum values
    /// without a case return null instead of a function.
    /// </summary>
    private Func<DateTime, DateTime?> GetNextDateTime(
        AppointmentRuleRepetitionEnum appointmentRuleRepetitionEnum)
    {
        Func<DateTime, DateTime?> _getNextDateTime = null;

        switch (appointmentRuleRepetitionEnum)
        {
            // Once and Unknown both yield null, which ends the generation loop after the first
            // appointment.
            case AppointmentRuleRepetitionEnum.Once:

                _getNextDateTime = (previousDateTime) => null;

                break;

            case AppointmentRuleRepetitionEnum.Unknown:

                _getNextDateTime = (previousDateTime) => null;

                break;

            case AppointmentRuleRepetitionEnum.EveryDay:

                _getNextDateTime = previousDateTime =>
                    previousDateTime.AddDays(1);

                break;

            // Saturday and Sunday are skipped: Friday and Saturday step over the weekend to
            // Monday.
            case AppointmentRuleRepetitionEnum.EveryWorkDay:

                // Example: Friday steps to Saturday, then Sunday, then Monday; starting from
                // Saturday or Sunday also lands on Monday.
                _getNextDateTime = previousDateTime =>
                {
                    var newDate = previousDateTime.AddDays(1);
                    while (newDate.DayOfWeek == DayOfWeek.Saturday || newDate.DayOfWeek == DayOfWeek.Sunday)
                    {
                        newDate = newDate.AddDays(1);
                    }
                    return newDate;
                };

                break;

            case AppointmentRuleRepetitionEnum.EveryWeek:

                _getNextDateTime = previousDateTime =>
                    previousDateTime.AddDays(7);

                break;

            case AppointmentRuleRepetitionEnum.EveryTwoWeeks:

                _getNextDateTime = previousDateTime =>
                    previousDateTime.AddDays(14);

                break;

            case AppointmentRuleRepetitionEnum.EveryThreeWeeks:

                _getNextDateTime = previousDateTime =>
                    previousDateTime.AddDays(21);

                break;

            case AppointmentRuleRepetitionEnum.EveryFourWeeks:

                _getNextDateTime = previousDateTime =>
                    previousDateTime.AddDays(28);

                break;

            case AppointmentRuleRepetitionEnum.EveryMonth:

                // AddMonths clamps to the last day of the month, and the next step starts from the
                // clamped date: January 31 gives February 28 (29 in a leap year), then March 28.
                _getNextDateTime = previousDateTime =>
                    previousDateTime.AddMonths(1);

                break;

            case AppointmentRuleRepetitionEnum.EveryYear:

                // AddYears turns February 29 into February 28 in years that are not leap years.
                _getNextDateTime = previousDateTime =>
                    previousDateTime.AddYears(1);

                break;

            default:
                break;
        }

        return _getNextDateTime;
    }

    /// <summary>
    /// Called directly when executing query scripts, where no connection is available
    /// </summary>
    public IList<Appointment> GenerateAppointments(
        SQLiteConnection connection,
        AppointmentRule appointmentRule
    )
    {
        // Expands the rule into appointments from firstDay to lastDay inclusive, comparing dates
        // only, so a time on either bound does not drop the last day. Each appointment is inserted
        // through the given connection before the next date is computed. Example: EveryWeek from
        // Monday the 1st to the 15th gives the 1st, 8th and 15th. Once gives one appointment, and
        // a lastDay before firstDay gives an empty list.
        var appointments = new List<Appointment>();

        var firstDay = appointmentRule.firstDay;
        var lastDay = appointmentRule.lastDay;
        var frequency = (AppointmentRuleRepetitionEnum)appointmentRule.frequency;

        var getNextDateTime = GetNextDateTime(frequency);

        // Only the date part of firstDay seeds the sequence, so every generated firstDay falls at
        // midnight.
        DateTime? nextAppointmentDate = firstDay.Date;

        var existingAppointments = GetAppointments(appointmentRule).ToList();

        while (nextAppointmentDate.HasValue && nextAppointmentDate.Value <= lastDay.Date)
        {
            var appointment = new Appointment()
            {
                appointmentruleFK = appointmentRule.id,
                firstDay = nextAppointmentDate.Value,
                lastDay = appointmentRule.IsMultipleDays ? appointmentRule.lastDay : nextAppointmentDate.Value,
                startTime = appointmentRule.startTime,
                endTime = appointmentRule.endTime,
                courseFK = appointmentRule.courseFK,
                isAllDay = appointmentRule.isAllDay,
                room = appointmentRule.room,
                holidayFK = appointmentRule.holidayFK,
                descriptionShort = appointmentRule.title,
                descriptionLong = appointmentRule.description,
            };

            // Repeating all-day appointments get an end one day past their last day. For example,
            // an all-day daily entry on the 1st ends on the 2nd, while a Once rule keeps its end
            // as set above.
            if (appointmentRule.isAllDay && appointmentRule.frequency != (int) AppointmentRuleRepetitionEnum.Once)
            {
                appointment.lastDay = appointment.lastDay.AddDays(1);
            }

            InsertObject(connection, appointment);

            appointments.Add(appointment);

            nextAppointmentDate = getNextDateTime(nextAppointmentDate.Value);
        }

        return appointments;
    }

    /// <summary>
    /// Searches the cached contacts and returns null when no id matches.
    /// </summary>
    public Contact GetContact(int id)
    {
        return _contacts.FirstOrDefault(contact => contact.id == id);
    }

    /// <summary>
    /// This getter and the ones below return the cached field itself rather than a copy, so they
    /// show whatever the cache holds now.
    /// </summary>
    public IList<Appointment> GetAppointments()
    {
        return _appointments;
    }

    public IList<Contact> GetContacts()
    {
        return _contacts;
    }

    public IList<CourseAncestry> GetCourseAncestries()
    {
        return _courseAncestries;
    }

    public IList<CourseMembership> GetCourseMemberships()
    {
        return _courseMemberships;
    }

    public IList<AppointmentRule> GetAppointmentRules()
    {
        return _appointmentRules;
    }

    public IList<Attendance> GetAttendances()
    {
        return _attendances;
    }

    public IList<GradingCriteria> GetGradingCriterias()
    {
        return _gradingCriterias;
    }

    public IList<GradingRecord> GetGradingRecords()
    {
        return _gradingRecords;
    }

    public IList<Checklist> GetChecklists()
    {
        return _checklists;
    }

    public IList<ChecklistEntry> GetChecklistEntries()
    {
        return _checklistEntries;
    }

    /// <summary>
    /// When reading fails with an OverflowException whose message mentions TimeSpan, the result
    /// comes from FixAppointmentsWithMixedFormat instead. Any other overflow is rethrown. The
    /// normal path returns an immutable list.
    /// </summary>
    public IList<Appointment> GetAppointmentsFromDb()
    {
        try
        {
            return _connection.Table<Appointment>().ToImmutableList();
        }
        catch (OverflowException ofex)
        {
            if (ofex.Message.Contains("TimeSpan"))
            {
                return FixAppointmentsWithMixedFormat(_connection);
            }
            throw;
        }
    }

    public IList<Holiday> GetHolidaysFromDb()
    {
        return _connection.Table<Holiday>().ToList();
    }

    public IList<Contact> GetContactsFromDb()
    {
        return _connection.Table<Contact>().ToList();
    }

    public IList<CourseAncestry> GetCourseAncestriesFromDb()
    {
        return _connection.Table<CourseAncestry>().ToList();
    }

    public IList<CourseMembership> GetCourseMembershipsFromDb()
    {
        return _connection.Table<CourseMembership>().ToList();
    }

    /// <summary>
    /// Uses the same TimeSpan overflow recovery as appointments, here through
    /// FixAppointmentRulesWithMixedFormat.
    /// </summary>
    public IList<AppointmentRule> GetAppointmentRulesFromDb()
    {
        try
        {
            return _connection.Table<AppointmentRule>().ToImmutableList();
        }
        catch (OverflowException ofex)
        {
            if (ofex.Message.Contains("TimeSpan"))
            {
                return FixAppointmentRulesWithMixedFormat(_connection);
            }
            throw;
        }
    }

    public IList<Attendance> GetAttendancesFromDb()
    {
        return _connection.Table<Attendance>().ToList();
    }

    public IList<GradingCriteria> GetGradingCriteriasFromDb()
    {
        return _connection.Table<GradingCriteria>().ToList();
    }

    public IList<GradingRecord> GetGradingRecordsFromDb()
    {
        return _connection.Table<GradingRecord>().ToList();
    }

    public IList<GradingKey> GetGradingKeysFromDb()
    {
        return _connection.Table<GradingKey>().ToList();
    }

    /// <summary>
    /// Looks the event up by its string primary key.
    /// </summary>
    public Event GetEventById(string id)
    {
        return _connection.Get<Event>(id);
    }

    public IList<Checklist> GetChecklistsFromDb()
    {
        return _connection.Table<Checklist>().ToList();
    }

    public IList<ChecklistEntry> GetChecklistEntriesFromDb()
    {
        return _connection.Table<ChecklistEntry>().ToList();
    }

    public IList<Student> GetStudentsFromDb()
    {
        return _connection.Table<Student>().ToList();
    }

    /// <summary>
    /// With includeTerms false, any course named as parentId in an ancestry row is left out.
    /// Example: courses 1, 2 and 3 with ancestries 1→2 and 1→3 return only 2 and 3.
    /// </summary>
    public IList<Course> GetCoursesFromDb(bool includeTerms)
    {
        if (includeTerms)
        {
            return _connection.Table<Course>().ToList();
        }

        var courses = _connection.Table<Course>().ToList();
        var courseAncestries = _connection.Table<CourseAncestry>().ToList();

        // Get all Courses that are not the parent of another course

        return courses.Where(course =>
            !courseAncestries.Any(courseAncestry =>
                courseAncestry.parentId == course.id
            )
        ).ToList();
    }

    public IList<RemarkStatus> GetRemarkStatuusFromDb()
    {
        return _connection.Table<RemarkStatus>().ToList();
    }

    public IList<AttendanceRemark> GetAttendanceRemarksFromDb()
    {
        return _connection.Table<AttendanceRemark>().ToList();
    }

    /// <summary>
    /// Checks the cached criteria, not the database.
    /// </summary>
    public bool GradingCriteriaExists(int id)
    {
        return _gradingCriterias.FirstOrDefault(gradingCriteria => gradingCriteria.id == id) != null;
    }

    public IList<NotableStateAttendances> GetNotableStateAttendances()
    {
        // Picks cached attendances whose status key is "late" or "unexcused_absent". The Select
        // that follows is lazy, so GetAppointment runs for each attendance only when the list
        // below is built.
        var notableAttendances = _attendances.Where(attendance =>
                attendance.attendancestatusFK == "late" ||
                attendance.attendancestatusFK == "unexcused_absent"
            )
            .ToList()
            .Select(attendance => new { attendance, appointment = GetAppointment(attendance) });



        // Each row carries the attendance id, its appointment id and the id of the course that
        // GetCourse finds for that appointment.
        var notableAttendancesView = (new List<NotableStateAttendances>((
            notableAttendances.Select(a => new NotableStateAttendances()
            {
                attendanceId = a.attendance.id,
                appointmentId = a.appointment.id,
                courseId = GetCourse(a.appointment).id
            })))).ToList();

        return notableAttendancesView;
    }

    /// <summary>
    /// Offers as parents the course's criteria that are categories, are not the final score, and
    /// are not the criterion itself. Example: with categories A and B plus a final-score category,
    /// asking for A gives only B.
    /// </summary>
    public IList<GradingCriteria> GetPossibleParents(Course course, GradingCriteria gradingCriteria)
    {
        return GetGradingCriterias(course).Where(gradingCriteria_ =>
            gradingCriteria_.isCategory == true &&
            gradingCriteria_.IsFinalScore() == false &&
            gradingCriteria_.id != gradingCriteria.id
        ).ToList();
    }

    public GradingCriteria GetGradingCriteria(int id)
    {
        return _gradingCriterias.FirstOrDefault(gradingCriteria => gradingCriteria.id == id);
    }

    /// <summary>
    /// Finds the seating plan as the first checklist of the course that matches fixed marker
    /// values: a set due date, type key "checklist" and title "SeatingPlan". Returns null when none
    /// exists.
    /// </summary>
    private Checklist GetSeatingPlanCheckklist(Course course)
    {
        return GetChecklists().FirstOrDefault(checklist =>
            checklist.courseFK == course.id &&
            checklist.dueDate == new DateTime(2000, 1, 1) && checklist.checklisttypeFK == "checklist" && checklist.title == "SeatingPlan");
    }
}
