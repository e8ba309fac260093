/*
 * Answers read-only queries about grading, attendance and students, mostly by filtering in-memory
 * lists held by the partial DataService (_gradingCriterias, _gradingRecords, _gradingKeys,
 * _students, _attendances). A course's grading criteria form a tree that is flattened from its
 * final-score criterion downward, and parent lookups search only inside that tree. The attendance
 * counters classify each attendance through GetAttendanceStatus, and the missing counts weight
 * double lessons as two. Student pictures come from a bounded immutable cache, which is filled on
 * a miss by a single-column query that runs in a database transaction. State statistics are
 * generated while holding _operationLocker.
 */
using DrateTo.Common;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.Services;

public partial class DataService : IDataService
{
    /// <summary>
    /// Returns only the direct children of the given criterion, meaning the rows whose
    /// gradingcriteriaFK equals its id. A leaf criterion yields an empty list.
    /// </summary>
    public IList<GradingCriteria> GetGradingCriterias(GradingCriteria gradingCriteria)
        => _gradingCriterias.Where(gradingCriteria_ => gradingCriteria_.gradingcriteriaFK ==
            gradingCriteria.id).ToList();

    /// <summary>
    /// Starts from the course's final-score criterion as the root and lets
    /// AddChildrenGradingCriterias append its descendants after it. If the course has no such
    /// criterion, the result is an empty list.
    /// </summary>
    public IList<GradingCriteria> GetGradingCriterias(Course course)
    {
        List<GradingCriteria> gradingCriterias = [];

        GradingCriteria? finalScoreCriteria = GetFinalScoreCriteria(course);

        if (finalScoreCriteria != null)
        {
            // Level is written on the shared cached object itself, so every other holder of this
            // criterion sees Level 1 too.
            finalScoreCriteria.Level = 1;
            gradingCriterias.Add(finalScoreCriteria);

            AddChildrenGradingCriterias(_gradingCriterias, gradingCriterias, finalScoreCriteria, true);
        }

        return gradingCriterias;
    }

    /// <summary>
    /// Returns null when no record matches. If several records match, the first one in collection
    /// order is returned.
    /// </summary>
    public GradingRecord GetGradingRecord(GradingCriteria gradingCriteria,
        CourseMembership courseMembership)
        => _gradingRecords.Where(gradingRecord => gradingRecord.gradingcriteriaFK ==
            gradingCriteria.id && gradingRecord.coursemembershipFK ==
            courseMembership.id).FirstOrDefault();

    public GradingRecord GetGradingRecord(GradingCriteria gradingCriteria, Attendance attendance)
        => _gradingRecords.Where(gradingRecord => gradingRecord.gradingcriteriaFK ==
            gradingCriteria.id && gradingRecord.attendanceFK == attendance.id).FirstOrDefault();

    /// <summary>
    /// Only the caller's calendar day is compared, because date.Date drops the time of day. A
    /// stored record therefore matches only if its own date has no time component.
    /// </summary>
    public GradingRecord GetGradingRecord(GradingCriteria gradingCriteria,
        CourseMembership courseMembership, DateTime date)
        => _gradingRecords.Where(gradingRecord => gradingRecord.gradingcriteriaFK ==
            gradingCriteria.id && gradingRecord.coursemembershipFK == courseMembership.id &&
            gradingRecord.date == date.Date).FirstOrDefault();

    /// <summary>
    /// SingleOrDefault throws if two grading keys share the same id, and returns null if none has
    /// it.
    /// </summary>
    public GradingKey GetGradingKey(GradingCriteria gradingCriteria)
        => _gradingKeys.SingleOrDefault(gradingKey =>
            gradingKey.id == gradingCriteria.gradingKeyFk);

    public IList<GradingRecord> GetGradingRecords(CourseMembership membership)
        => _gradingRecords.Where(gradingRecord => gradingRecord.coursemembershipFK ==
            membership.id).ToList();

    public IList<GradingRecord> GetGradingRecords(IList<CourseMembership> memberships)
    {
        // Returns early for null or empty input, so no scan runs for an empty selection.
        if (memberships == null || memberships.Count == 0)
        {
            return [];
        }

        var membershipIds = memberships.Select(membership => membership.id).ToList();

        // List.Contains is a linear search, so the cost grows with the number of records times the
        // number of memberships.
        return new List<GradingRecord>(_gradingRecords.Where(gradingRecord =>
            membershipIds.Contains(gradingRecord.coursemembershipFK)));
    }

    public IList<GradingRecord> GetGradingRecords(GradingCriteria gradingCriteria)
        => _gradingRecords.Where(gradingRecord =>
            gradingRecord.gradingcriteriaFK == gradingCriteria.id).ToList();

    /// <summary>
    /// DistinctBy keeps only the first holiday of each regionCode. For example, three holidays in
    /// one region and one in another give two results.
    /// </summary>
    public IList<Holiday> GetHolidays(string countryCode)
        => _connection.Table<Holiday>().Where(holiday =>
            holiday.countryCode == countryCode).DistinctBy(holiday =>
            holiday.regionCode).ToList();

    /// <summary>
    /// Counts each late attendance once. Unlike the missing counts, double lessons get no extra
    /// weight here.
    /// </summary>
    public int GetLateCount(IList<Attendance> attendances)
        => attendances.Count(attendance => GetAttendanceStatus(attendance) ==
            AttendanceStatusEnum.Late);

    public int GetLateExcusedCount(IList<Attendance> attendances)
        => attendances.Count(attendance => GetAttendanceStatus(attendance) ==
            AttendanceStatusEnum.ExcusedLate);

    /// <summary>
    /// Counts both Missing and Excused, and adds 2 for each double lesson. For example, one missing
    /// single lesson plus one excused double lesson gives 1 + 2 = 3.
    /// </summary>
    public int GetMissingCount(IList<Attendance> attendances)
        => attendances.Where(attendance => GetAttendanceStatus(attendance) ==
            AttendanceStatusEnum.Missing || GetAttendanceStatus(attendance) ==
            AttendanceStatusEnum.Excused).ToList().Sum(attendance =>
            IsDoubleLessonByAttendance(attendance.id) ? 2 : 1);

    public int GetMissingNoExcuseCount(IList<Attendance> attendances)
        => attendances.Where(attendance => GetAttendanceStatus(attendance) ==
            AttendanceStatusEnum.Missing).ToList().Sum(attendance =>
            IsDoubleLessonByAttendance(attendance.id) ? 2 : 1);

    public int GetMissingWithExcuseCount(IList<Attendance> attendances)
        => attendances.Where(attendance => GetAttendanceStatus(attendance) ==
            AttendanceStatusEnum.Excused).ToList().Sum(attendance =>
            IsDoubleLessonByAttendance(attendance.id) ? 2 : 1);

    public int GetNoHomeworkCount(IList<Attendance> attendances)
        => attendances.Count(attendance => attendance.homeworkMissing);

    public int GetNoMaterialCount(IList<Attendance> attendances)
        => attendances.Count(attendance => attendance.materialsMissing);

    /// <summary>
    /// The parent is searched only among the criteria reachable from the course's final-score root.
    /// The result is null if the course has no root or the parent is outside that tree.
    /// </summary>
    public GradingCriteria GetParent(Course course, GradingCriteria gradingCriteria)
    {
        var gradingCriterias = GetGradingCriterias(course).ToList();

        if (gradingCriterias.Any())
        {
            return gradingCriterias.Where(gradingCriteria_ => gradingCriteria_.id ==
                gradingCriteria.gradingcriteriaFK).FirstOrDefault();
        }

        return null;
    }

    public void GetPeriod(Course course, out DateTime? startDate, out DateTime? endDate)
    {
        var appointments = GetAppointments(course);
        // With no appointments, both out values are null, so callers must handle an unknown
        // period.
        if (appointments.Count == 0)
        {
            startDate = null;
            endDate = null;

            return;
        }

        // Today is only an initial value, and the first loop pass overwrites both variables.
        var first = DateTime.Today;
        var last = DateTime.Today;

        for (var index = 0; index < appointments.Count; index++)
        {
            var appointment = appointments[index];
            // first is taking the date of the first appointment, last is taking the date of the last appointment.
            if (index == 0)
            {
                first = appointment.FirstDayWithTime;
                last = appointment.LastDayWithTime;
            }

            // The loop widens the range across all appointments. For example, appointments
            // spanning day 3–8 and day 1–5 give a period from day 1 to day 8.
            first = DateTimeExtensions.Earliest(first, appointment.FirstDayWithTime);
            last = DateTimeExtensions.Latest(last, appointment.LastDayWithTime);
        }

        startDate = first;
        endDate = last;
    }

    public IList<Contact> GetPhoneContacts(Student student)
        => GetContacts(student, "phone");

    public string? GetPicture(Student student)
        => student.picture;

    public async Task<string?> GetPictureAsync(Student student)
    {
        // A null student or an uninitialised cache returns null before any database access.
        if (student == null || _studentPictures == null)
        {
            return null;
        }

        var studentInCache = _studentPictures.FirstOrDefault(student_ =>
            student_.id == student.id);

        // A cached entry counts as a hit only when its picture is non-empty. An empty picture
        // triggers a fresh query.
        if (studentInCache != null && !string.IsNullOrEmpty(studentInCache.picture))
        {
            return studentInCache.picture;
        }

        // Exceptions inside the transaction are caught and ignored. In that case studentInCache
        // keeps its earlier value, and the method returns whatever picture that value holds.
        await _asyncConnection.RunInTransactionAsync(connection =>
        {
            try
            {
                // One SELECT only for 'picture' (picture-only cache)
                studentInCache = connection.Query<Student>(
                    "SELECT id, picture FROM Student WHERE id = ?",
                    student.id).FirstOrDefault();

                DecryptStudent(GetEncryptionState(), studentInCache, false);

                // Update cache
                if (_studentPictures.Count > _studentCacheLimit)
                {
                    // The collection is reassigned because Remove and Add return new lists. Since
                    // one entry is removed only after Count exceeds the limit and one is then
                    // added, the cache settles at one entry above _studentCacheLimit.
                    _studentPictures = _studentPictures.Remove(_studentPictures.First());
                }

                if (studentInCache != null)
                {
                    _studentPictures = _studentPictures.Add(studentInCache);
                }
            }
            catch (Exception)
            {
            }
        });

        if (studentInCache != null)
        {
            return studentInCache.picture;
        }

        return null;
    }

    public IList<AttendanceStateStatistic> GetStateStatistic(CourseMembership membership)
    {
        // The lock serialises statistic generation with other code using _operationLocker. The
        // results are copied into a new list before the lock is released.
        lock (_operationLocker)
        {
            return new List<AttendanceStateStatistic>(GenerateAttendanceStateStatistics(membership));
        }
    }

    public Student GetStudent(int id)
        => _students.SingleOrDefault(student => student.id == id);

    public Student GetStudent(CourseMembership courseMembership)
        => _students.SingleOrDefault(student => student.id == courseMembership.studentFK);

    public IList<Student> GetStudents(string query = "")
    {
        if (string.IsNullOrEmpty(query))
        {
            // With an empty query, the shared _students list itself is returned rather than a
            // copy.
            return _students;
        }

        // Matching is a case-insensitive substring search on first or last name. For example,
        // "ann" matches "Hannah".
        query = query.ToLower();
        return _students.Where(student => student.firstName.ToLower().Contains(query) ||
            student.lastName.ToLower().Contains(query)).ToList();
    }

    public IList<Student> GetStudents(Course course)
    {
        var courseMemberships = GetCourseMemberships(course);

        // Returns each student that has at least one membership in the course, once.
        return _students.Where(student => courseMemberships.Any(courseMembership =>
            courseMembership.studentFK == student.id)).ToList();
    }

    private IList<Student> GetStudents(int courseId)
    {
        var courseMemberships = GetCourseMemberships(courseId);

        return _students.Where(student => courseMemberships.Any(courseMembership =>
            courseMembership.studentFK == student.id)).ToList();
    }

    public IList<StudentAttendanceAggregate> GetStudentsAndAttendances(Course course,
    IList<NotableStateAttendances> notableStateAttendances)
    {
        List<StudentAttendanceAggregate> studentAndAttendances = [];
        var students = GetStudents(course);
        var memberships = GetCourseMemberships(course);

        foreach (var noteableStateAttendance in notableStateAttendances)
        {
            // Each notable entry is resolved from attendance to membership to student. First
            // throws InvalidOperationException if any link is missing, for example for an
            // attendance from another course. Output follows input order, so a student can appear
            // more than once.
            var attendance = _attendances.Where(attendance_ => attendance_.id ==
                noteableStateAttendance.attendanceId).First();

            var courseMembership = memberships.Where(courseMembership_ => courseMembership_.id
                == attendance.coursemembershipFK).First();

            var student = students.Where(student_ => student_.id ==
                courseMembership.studentFK).First();

            studentAndAttendances.Add(new StudentAttendanceAggregate
            {
                Attendance = attendance,
                Student = student
            });
        }

        return studentAndAttendances;
    }
}
