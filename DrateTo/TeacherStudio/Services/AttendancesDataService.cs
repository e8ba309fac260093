/*
 * Builds per-student attendance views for a course from the data service: one row per student for
 * a single appointment, a date-sorted list of one student's lessons whose remark text gets the
 * titles of icon-less remark statuses appended, and per-course sums of attendance counts and
 * remark-status totals. The lesson lists and sums are memoized in two dictionaries keyed by course
 * and student id, and the visible remark statuses and the icon table are built lazily. Invalidate
 * drops all of these so the next calls reload from the data service; until then cached aggregates
 * are returned unchanged even if the underlying data changed.
 */
using System.Collections.Generic;
using System.Linq;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.Services;

public class AttendancesDataService : IAttendancesDataService
{
    private readonly IDataService _dataService;
    private readonly IPlatformService _platformService;
    /// <summary>
    /// Keyed by "courseId_studentId"; a null course adds nothing before the underscore, so its key
    /// is "_studentId". The two caches use the same key format but separate dictionaries, so they
    /// cannot collide.
    /// </summary>
    private readonly Dictionary<string, StudentAttendanceSumAggregate> _cachedStudentAttendanceSumAggregates = new();
    private readonly Dictionary<string, StudentLessonsAggregate> _cachedStudentLessonsAggregates = new();
    /// <summary>
    /// Null until GetIcons first runs and again after Invalidate.
    /// </summary>
    private List<RemarkStatusIcon>? _remarkStatusIcons;
    /// <summary>
    /// Null until GetVisibleRemarkStatuus first runs and again after either invalidate method.
    /// </summary>
    private List<RemarkStatus>? _remarkStatuus;

    public AttendancesDataService(IDataService dataService, IPlatformService platformService)
    {
        _dataService = dataService;
        _platformService = platformService;
    }

    /// <summary>
    /// Example: course id 7 and student id 12 give "7_12".
    /// </summary>
    private string GetStudentAttendanceSumAggregatesCacheKey(Course? course, Student student)
    {
        return course?.id + "_" + student.id;
    }

    private string GetStudentLessonsAggregateCacheKey(Course? course, Student student)
    {
        return course?.id + "_" + student.id;
    }

    /// <summary>
    /// Filters to statuses with showInAttendance and sorts them by title once, then keeps returning
    /// the same list instance until it is invalidated.
    /// </summary>
    public List<RemarkStatus> GetVisibleRemarkStatuus()
    {
        if (_remarkStatuus == null)
        {
            _remarkStatuus = _dataService.GetRemarkStatuus().Where(remarkStatus => remarkStatus.showInAttendance).OrderBy(remarkStatus => remarkStatus.title).ToList();
        }

        return _remarkStatuus;
    }

    /// <summary>
    /// Not cached. Builds one row per student of the course for the given appointment; the
    /// attendance may be null, in which case Remarks is null too, and Remarks holds only the raw
    /// remark without any status titles.
    /// </summary>
    public List<StudentLessonAggregate> GetStudentLessonAggregates(Course course, Appointment appointment)
    {
        var studentLessonAggregates = new List<StudentLessonAggregate>();

        foreach (var student in _dataService.GetStudents(course))
        {
            var attendance = _dataService.GetAttendance(course, student, appointment);
            var remarkStatuus = _dataService.GetRemarkStatuses(attendance);

            var studentLessonAggregate = new StudentLessonAggregate { Student = student, Appointment = appointment, Attendance = attendance, Remarks = attendance?.remark, RemarkStatuus = remarkStatuus };

            studentLessonAggregates.Add(studentLessonAggregate);
        }

        return studentLessonAggregates;
    }

    /// <summary>
    /// Lists are cleared before being dropped, so a caller still holding a list returned earlier
    /// sees it become empty.
    /// </summary>
    public void Invalidate()
    {
        _cachedStudentLessonsAggregates.Clear();
        _cachedStudentAttendanceSumAggregates.Clear();

        _remarkStatuus?.Clear();
        _remarkStatuus = null;

        _remarkStatusIcons?.Clear();
        _remarkStatusIcons = null;
    }

    /// <summary>
    /// Returns the cached aggregate for this course and student when present. A null course yields
    /// an aggregate with no lessons, and that empty result is cached as well.
    /// </summary>
    public StudentLessonsAggregate GetNoteworthyStudentLessonsAggregate(Course? course, Student student)
    {
        var studentLessonAggregatesCacheKey = GetStudentLessonsAggregateCacheKey(course, student);

        if (_cachedStudentLessonsAggregates.TryGetValue(studentLessonAggregatesCacheKey, out var aggregate))
        {
            // When a cached aggregate, return it
            return aggregate;
        }

        var studentLessonAggregates = new StudentLessonsAggregate { Course = course, Student = student };

        if (course != null)
        {
            foreach (var attendance in _dataService.GetAttendancesWithRelevantInfo(course, student))
            {
                var appointment = _dataService.GetAppointment(attendance);

                var remarkStatuus = _dataService.GetRemarkStatuses(attendance);

                var studentLessonAggregate = new StudentLessonAggregate { Student = student, Attendance = attendance, Appointment = appointment, RemarkStatuus = remarkStatuus };

                studentLessonAggregate.Remarks = attendance.remark;

                // Statuses without an icon are shown as text. Example: remark "late bus" with
                // statuses A (icon), B and C (no icon) gives "late bus | B | C"; with an empty
                // remark it gives "B | C".
                var additionalRemarkStatuus = remarkStatuus.Where(remarkStatus => !remarkStatus.HasIcon).ToList();

                if (!string.IsNullOrEmpty(studentLessonAggregate.Remarks) && additionalRemarkStatuus.Count > 0)
                {
                    studentLessonAggregate.Remarks += " | ";
                }

                for (var index = 0; index < additionalRemarkStatuus.Count; index++)
                {
                    studentLessonAggregate.Remarks += additionalRemarkStatuus[index].title;

                    if (index < additionalRemarkStatuus.Count - 1)
                    {
                        studentLessonAggregate.Remarks += " | ";
                    }
                }

                studentLessonAggregates.Lessons.Add(studentLessonAggregate);
            }

            // Sort by date ascending (oldest first)
            studentLessonAggregates.Lessons = studentLessonAggregates.Lessons.OrderBy(lesson => lesson.Appointment.FirstDayWithTime).ToList();
        }

        // Reached only after the lookup above missed, so the key is new here.
        _cachedStudentLessonsAggregates.Add(studentLessonAggregatesCacheKey, studentLessonAggregates);

        return studentLessonAggregates;
    }

    /// <summary>
    /// Matches the status's icon id against the GetIcons table and returns null when there is no
    /// match. "info" has a glyph in GetRemarkStatusIconText but no entry in that table, so a status
    /// with icon "info" gets null here.
    /// </summary>
    public string? GetRemarkStatusIcon(RemarkStatus remarkStatus)
    {
        var icon = GetIcons().SingleOrDefault(icon => icon.Id == remarkStatus.icon);
        return icon?.Icon;
    }

    /// <summary>
    /// Cached like the lesson lists. For a real course it counts from the student's attendances and
    /// adds one entry per remark status returned by GetRemarkStatuus, which is all statuses and not
    /// only the visible ones. A null course gives an aggregate with no counts or statuses, and that
    /// result is cached too.
    /// </summary>
    public StudentAttendanceSumAggregate GetStudentAttendanceSumAggregate(Course? course, StudentCourseAggregate studentCourse)
    {
        var student = studentCourse.Student;
        var studentAttendanceSumsAggregatesCacheKey = GetStudentAttendanceSumAggregatesCacheKey(course, student);

        if (_cachedStudentAttendanceSumAggregates.TryGetValue(studentAttendanceSumsAggregatesCacheKey, out var value))
        {
            // When a cached aggregate, return it
            return value;
        }

        if (course != null)
        {
            // Materialized once so the seven count calls below share one list instead of
            // re-running the query.
            var attendances = _dataService.GetAttendances(course, student, false).ToList();

            var studentAttendanceSumAggregate = new StudentAttendanceSumAggregate { Course = course, Student = student, MissingCount = _dataService.GetMissingCount(attendances), LateCount = _dataService.GetLateCount(attendances), LateExcusedCount = _dataService.GetLateExcusedCount(attendances), NoHomeworkCount = _dataService.GetNoHomeworkCount(attendances), MissingWithExcuseCount = _dataService.GetMissingWithExcuseCount(attendances), MissingNoExcuseCount = _dataService.GetMissingNoExcuseCount(attendances), NoMaterialCount = _dataService.GetNoMaterialCount(attendances) };

            var remarkStatuus = _dataService.GetRemarkStatuus();
            var courseMembership = _dataService.GetCourseMembership(course, student);

            foreach (var remarkStatus in remarkStatuus)
            {
                var sum = _dataService.GetAttendanceRemarksSum(student, courseMembership, remarkStatus);
                // HasIcon follows the raw icon string, while Icon comes from the lookup table and
                // can still be null when that id has no entry.
                var studentRemarkStatusAggregate = new StudentRemarkStatusAggregate { RemarkStatus = remarkStatus, HasIcon = !string.IsNullOrEmpty(remarkStatus.icon), Icon = GetRemarkStatusIcon(remarkStatus), Sum = sum };

                studentAttendanceSumAggregate.RemarksStatuus.Add(studentRemarkStatusAggregate);
            }

            _cachedStudentAttendanceSumAggregates.Add(studentAttendanceSumsAggregatesCacheKey, studentAttendanceSumAggregate);

            return studentAttendanceSumAggregate;
        }
        else
        {
            var studentAttendanceSumAggregate = new StudentAttendanceSumAggregate { Course = course, Student = student };

            _cachedStudentAttendanceSumAggregates.Add(studentAttendanceSumsAggregatesCacheKey, studentAttendanceSumAggregate);

            return studentAttendanceSumAggregate;
        }
    }

    /// <summary>
    /// Maps an icon id to a one-character glyph string; null or any unlisted id returns an empty
    /// string.
    /// </summary>
    public string GetRemarkStatusIconText(string? remarkStatusId)
    {
        switch (remarkStatusId)
        {
            case "star":
                return "\uE1CE";
            case "check":
                return "\uE081";
            case "plus":
                return "\uE109";
            case "minus":
                return "\uE108";
            case "plusminus":
                return "\uE94E";
            case "question":
                return "\uE11B";
            case "exclamation":
                return "\uE171";
            case "smiley":
                return "\uE170";
            case "marker":
                return "\uE193";
            case "like":
                return "\uE19F";
            case "unlike":
                return "\uE19E";
            case "likeunlike":
                return "\uE19D";
            case "persongo":
                return "\uE805";
            case "info":
                return "\uE783";
            case "warning":
                return "\uE7BA";
            case "talking":
                return "\uEFA9";
            case "cellphone":
                return "\uE8EA";
            case "sport":
                return "\uE916";
            case "music":
                return "\uE189";
            case "art":
                return "\uE2B1";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Built once with 19 entries whose ids are all distinct, so the SingleOrDefault lookup in
    /// GetRemarkStatusIcon finds at most one match.
    /// </summary>
    public List<RemarkStatusIcon> GetIcons()
    {
        if (_remarkStatusIcons == null)
        {
            _remarkStatusIcons = new List<RemarkStatusIcon>
            {
                new() { Id = "star", Icon = GetRemarkStatusIconText("star") },
                new() { Id = "check", Icon = GetRemarkStatusIconText("check") },
                new() { Id = "plus", Icon = GetRemarkStatusIconText("plus") },
                new() { Id = "minus", Icon = GetRemarkStatusIconText("minus") },
                new() { Id = "plusminus", Icon = GetRemarkStatusIconText("plusminus") },
                new() { Id = "question", Icon = GetRemarkStatusIconText("question") },
                new() { Id = "exclamation", Icon = GetRemarkStatusIconText("exclamation") },
                new() { Id = "smiley", Icon = GetRemarkStatusIconText("smiley") },
                new() { Id = "marker", Icon = GetRemarkStatusIconText("marker") },
                new() { Id = "like", Icon = GetRemarkStatusIconText("like") },
                new() { Id = "unlike", Icon = GetRemarkStatusIconText("unlike") },
                new() { Id = "likeunlike", Icon = GetRemarkStatusIconText("likeunlike") },
                new() { Id = "persongo", Icon = GetRemarkStatusIconText("persongo") },
                new() { Id = "warning", Icon = GetRemarkStatusIconText("warning") },
                new() { Id = "talking", Icon = GetRemarkStatusIconText("talking") },
                new() { Id = "cellphone", Icon = GetRemarkStatusIconText("cellphone") },
                new() { Id = "sport", Icon = GetRemarkStatusIconText("sport") },
                new() { Id = "music", Icon = GetRemarkStatusIconText("music") },
                new() { Id = "art", Icon = GetRemarkStatusIconText("art") }
            };
        }

        return _remarkStatusIcons;
    }
    
    /// <summary>
    /// Drops only the visible-status list; cached lesson and sum aggregates stay as they were.
    /// </summary>
    public void InvalidateVisibleRemarkStatuus()
    {
        _remarkStatuus?.Clear();
        _remarkStatuus = null;
    }
}
