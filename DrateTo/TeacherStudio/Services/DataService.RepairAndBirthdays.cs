using DrateTo.Common;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.Services
{
    public partial class DataService : IDataService
    {
        /// <summary>
        /// Removes grading records that share the same criteria, attendance and course membership
        /// keys, one record per group per pass, and repeats whole passes until a pass finds
        /// nothing. The counters are passed by ref, so they keep accumulating across the recursive
        /// passes.
        /// </summary>
        public void FixDuplicateGrades(ref int pruneCount, ref int mergeCount)
        {
            // Set when any group was pruned in this pass; it decides whether another full pass is
            // needed.
            var hadAction = false;
            foreach (GradingRecord gradingRecord in _gradingRecords)
            {
                // A record always matches itself, so a count above one means at least one
                // duplicate.
                var gradingRecords = _gradingRecords
                    .Where(gradingRecord_ => gradingRecord_.gradingcriteriaFK == gradingRecord.gradingcriteriaFK && gradingRecord_.attendanceFK == gradingRecord.attendanceFK && gradingRecord_.coursemembershipFK == gradingRecord.coursemembershipFK)
                    .ToList();

                if (gradingRecords.Count > 1)
                {
                    // The break at the end means the body runs only with i = 0.
                    for (var i = 0; i < gradingRecords.Count; i++)
                    {
                        var gradingRecord_ = gradingRecords[i];

                        pruneCount++;
                        hadAction = true;

                        var hasBeenMergeModified = false;
                        // With i = 0 the second match absorbs the first. For example, with group
                        // [R1, R2], R2.Merge(R1) is saved if the merge changed it, and R1 is then
                        // deleted.
                        var mergedGradingRecord = (i > 0 ? gradingRecords[0] : gradingRecords[1]).Merge(gradingRecord_, out hasBeenMergeModified);
                        if (hasBeenMergeModified)
                        {
                            mergeCount++;
                            UpdateObject<GradingRecord>(mergedGradingRecord);
                        }
                        DeleteObject<GradingRecord>(gradingRecord_);
                        break;
                    }
                }
            }
            if (hadAction)
            {
                // Re-scans from the start, so a group of three needs two extra passes before a
                // pass with no action ends the recursion.
                FixDuplicateGrades(ref pruneCount, ref mergeCount);
            }
        }

        /// <summary>
        /// Replaces null or empty names with the localized watermark texts. A student missing both
        /// names is saved twice and counted in both counters.
        /// </summary>
        public void FixMissingNames(ref int missingFirstNameCount, ref int missingLastNameCount)
        {
            foreach (Student student in _students)
            {
                if (string.IsNullOrEmpty(student.firstName))
                {
                    student.firstName = Resources.FirstNameWatermark;
                    UpdateObject<Student>(student);
                    missingFirstNameCount++;
                }
                if (string.IsNullOrEmpty(student.lastName))
                {
                    student.lastName = Resources.LastNameWatermark;
                    UpdateObject<Student>(student);
                    missingLastNameCount++;
                }
            }
        }

        /// <summary>
        /// Deletes non-category grading criteria that have no grading records. Criteria with
        /// isCategory set are kept even when nothing is graded under them.
        /// </summary>
        public void FixOrphanedGradingCriterias(ref int obsoleteGradingCriteriaCount)
        {
            foreach (var gradingCriteria in _gradingCriterias.Where(gradingCriteria => gradingCriteria.isCategory == false))
            {
                var gradingRecords = GetGradingRecords(gradingCriteria);
                if (gradingRecords.Count == 0)
                {
                    DeleteObject<GradingCriteria>(gradingCriteria);
                    obsoleteGradingCriteriaCount++;
                }
            }
        }

        /// <summary>
        /// Deletes grading records whose gradingcriteriaFK matches no loaded grading criteria id.
        /// </summary>
        public void FixOrphanedGradingRecords(ref int obsoleteGradingRecordCount)
        {
            foreach (GradingRecord gradingRecord in _gradingRecords)
            {
                var gradingCriterias = _gradingCriterias.Where(gradingCriteria_ => gradingCriteria_.id == gradingRecord.gradingcriteriaFK).ToList();
                if (gradingCriterias != null && gradingCriterias.Count == 0)
                {
                    DeleteObject(gradingRecord);
                    obsoleteGradingRecordCount++;
                }
            }
        }

        /// <summary>
        /// An attendance has data when a missing flag is set, a remark exists, or the status is
        /// neither Present nor Late with zero minutes. For example, Late with 0 minutes gives no
        /// data, Late with 5 minutes gives data, and any other non-Present status gives data.
        /// </summary>
        private bool HasData(Attendance attendance, bool checkForGrade)
        {
            var attendancestatus = AttendanceStatusExtensions.GetAttendanceStatus(attendance.attendancestatusFK);
            var hasData = attendance.homeworkMissing || attendance.materialsMissing || !string.IsNullOrEmpty(attendance.remark) || (attendancestatus != AttendanceStatusEnum.Present && (attendancestatus != AttendanceStatusEnum.Late || attendance.minutesLate > 0));
            // The grade lookup is done only when nothing else counts, and only if the caller asks
            // for it.
            if (!hasData && checkForGrade)
            {
                hasData = _gradingRecords.Any(gradingRecord => gradingRecord.attendanceFK == attendance.id);
            }
            return hasData;
        }

        /// <summary>
        /// Returns null when there is no metadata, no entry titled "schema", or its content is not
        /// an integer.
        /// </summary>
        private int? GetSchemaVersion()
        {
            var metadata = GetMetadata();
            if (metadata == null)
            {
                return null;
            }
            var schemaMetadata = metadata.FirstOrDefault(metadata_ => metadata_.title == "schema");
            if (schemaMetadata is not null && int.TryParse(schemaMetadata.content, out var schemeVersionAsInt))
            {
                return schemeVersionAsInt;
            }
            return null;
        }

        /// <summary>
        /// A stored schema version wins. Otherwise the version is guessed from the newest feature
        /// found in the data, checked from highest to lowest so the first hit is the highest match.
        /// </summary>
        public int? DetermineDataModelVersion()
        {
            var schemaVersion = GetSchemaVersion();
            if (schemaVersion != null)
            {
                return schemaVersion;
            }

            try
            {
                var students = GetStudents("");
                if (students.Any(student => student.gender != (int)Gender.Undefined))
                {
                    // Any student with a gender set other than Undefined implies version 13.
                    return 13;
                }

                var appointments = GetAppointments();
                if (appointments.Any(appointment => !string.IsNullOrEmpty(appointment.oneNotePage)))
                {
                    return 12;
                }

                // Double appointments, double appointment rules or hidden courses imply version 11
                // when neither newer feature was found.
                if (GetAppointments().Any(appointment => appointment.isDouble == true) ||
                    GetAppointmentRules().Any(appointmentRule => appointmentRule.isDouble) ||
                    GetCourses(false, true).Any(course => course.isHidden == true))
                {
                    return 11;
                }
            }
            catch (Exception) { }
            return null;
        }

        /// <summary>
        /// Only lessons count. Any one of the four plan fields being non-empty is enough.
        /// </summary>
        public bool HasLessonPlan(Appointment appointment)
        {
            return appointment.IsLesson &&
                   (!string.IsNullOrEmpty(appointment.descriptionShort) ||
                    !string.IsNullOrEmpty(appointment.descriptionLong) ||
                    !string.IsNullOrEmpty(appointment.preparations) ||
                    !string.IsNullOrEmpty(appointment.oneNotePage));
        }

        /// <summary>
        /// Shifts lesson plans one appointment later, starting at the given appointment and ending
        /// at the first appointment without a plan. If no empty appointment exists from the start
        /// onward, nothing is changed.
        /// </summary>
        private async Task<MoveLessonsResult> MoveLessons(int courseId, int startingAppointmentId)
        {
            var course = _connection.Get<Course>(courseId);
            var startingAppointment = _connection.Get<Appointment>(startingAppointmentId);

            // Ascending by time from the starting appointment. Index 0 is the start when it
            // belongs to this course.
            var courseAppointments = GetAppointments(course, true)
                .Where(appointment_ => appointment_.FirstDayWithTime >= startingAppointment.FirstDayWithTime)
                .OrderBy(appointment_ => appointment_.FirstDayWithTime)
                .ToList();

            // Despite its name, this is the earliest empty appointment at or after the start, the
            // slot that absorbs the shift.
            var lastEmptyCourseAppointment = courseAppointments.FirstOrDefault(appointment_ => !HasLessonPlan(appointment_));
            if (lastEmptyCourseAppointment == null)
            {
                return new MoveLessonsResult(MoveLessonsState.NoEmptyLesson);
            }

            // Later appointments are left untouched.
            courseAppointments = courseAppointments.Where(appointment_ => appointment_.FirstDayWithTime <= lastEmptyCourseAppointment.FirstDayWithTime).ToList();

            try
            {
                // Walks from the end so that each appointment copies from its predecessor before
                // that predecessor is overwritten. Example: A(a), B(b), C(empty) ends as A(empty),
                // B(a), C(b), and D after C is unchanged.
                for (var i = courseAppointments.Count - 1; i >= 0; i--)
                {
                    var currentAppointment = courseAppointments[i];
                    if (i > 0)
                    {
                        var previousAppointment = courseAppointments[i - 1];

                        currentAppointment.descriptionShort = previousAppointment.descriptionShort;
                        currentAppointment.descriptionLong = previousAppointment.descriptionLong;
                        currentAppointment.preparations = previousAppointment.preparations;
                        currentAppointment.oneNotePage = previousAppointment.oneNotePage;

                        Checklist? toDoChecklist = GetChecklists(course, "todo")?.FirstOrDefault(checklist_ => checklist_.appointmentFK == previousAppointment.id);
                        if (toDoChecklist != null)
                        {
                            toDoChecklist.appointmentFK = currentAppointment.id;
                            UpdateObject(_connection, toDoChecklist);
                        }

                        UpdateObject(_connection, currentAppointment);
                    }
                    else
                    {
                        currentAppointment.descriptionShort = string.Empty;
                        currentAppointment.descriptionLong = string.Empty;
                        currentAppointment.preparations = string.Empty;
                        currentAppointment.oneNotePage = string.Empty;

                        Checklist? toDoChecklist = GetChecklists(course, "todo")?.FirstOrDefault(checklist_ => checklist_.appointmentFK == currentAppointment.id);
                        if (toDoChecklist != null)
                        {
                            DeleteObject<Checklist>(_connection, toDoChecklist);
                        }

                        UpdateObject(_connection, currentAppointment);
                    }
                }
            }
            catch (Exception exception)
            {
                return new MoveLessonsResult(MoveLessonsState.UnknownError, exception);
            }
            return new MoveLessonsResult(MoveLessonsState.Success);
        }

        /// <summary>
        /// Mirror of the forward shift. Plans move one appointment earlier in time, from the
        /// starting appointment back to the nearest earlier appointment without a plan.
        /// </summary>
        private async Task<MoveLessonsResult> MoveLessonsBackward(int courseId, int startingAppointmentId)
        {
            var course = _connection.Get<Course>(courseId);
            var startingAppointment = _connection.Get<Appointment>(startingAppointmentId);

            // Descending order, so index 0 is the start and later indexes lie further in the past.
            var courseAppointments = GetAppointments(course, true)
                .Where(appointment_ => appointment_.FirstDayWithTime <= startingAppointment.FirstDayWithTime)
                .OrderByDescending(appointment_ => appointment_.FirstDayWithTime)
                .ToList();

            var firstEmptyCourseAppointment = courseAppointments.FirstOrDefault(appointment_ => !HasLessonPlan(appointment_));
            if (firstEmptyCourseAppointment == null)
            {
                return new MoveLessonsResult(MoveLessonsState.NoEmptyLesson);
            }

            // Keeps only the appointments from the empty one up to the start.
            courseAppointments = courseAppointments.Where(appointment_ => appointment_.FirstDayWithTime >= firstEmptyCourseAppointment.FirstDayWithTime).ToList();

            try
            {
                // Example: the list [Y(y, start), X(x), W(empty)] ends as Y(empty), X(y), W(x).
                // Element i copies from i - 1, which is later in time.
                for (var i = courseAppointments.Count - 1; i >= 0; i--)
                {
                    var currentAppointment = courseAppointments[i];
                    if (i > 0)
                    {
                        var previousAppointment = courseAppointments[i - 1];

                        currentAppointment.descriptionShort = previousAppointment.descriptionShort;
                        currentAppointment.descriptionLong = previousAppointment.descriptionLong;
                        currentAppointment.preparations = previousAppointment.preparations;
                        currentAppointment.oneNotePage = previousAppointment.oneNotePage;

                        Checklist? toDoChecklist = GetChecklists(course, "todo")?.FirstOrDefault(checklist_ => checklist_.appointmentFK == previousAppointment.id);
                        if (toDoChecklist != null)
                        {
                            toDoChecklist.appointmentFK = currentAppointment.id;
                            UpdateObject(_connection, toDoChecklist);
                        }

                        UpdateObject(_connection, currentAppointment);
                    }
                    else
                    {
                        currentAppointment.descriptionShort = string.Empty;
                        currentAppointment.descriptionLong = string.Empty;
                        currentAppointment.preparations = string.Empty;
                        currentAppointment.oneNotePage = string.Empty;

                        Checklist? toDoChecklist = GetChecklists(course, "todo")?.FirstOrDefault(checklist_ => checklist_.appointmentFK == currentAppointment.id);
                        if (toDoChecklist != null)
                        {
                            DeleteObject<Checklist>(_connection, toDoChecklist);
                        }

                        UpdateObject(_connection, currentAppointment);
                    }
                }
            }
            catch (Exception exception)
            {
                return new MoveLessonsResult(MoveLessonsState.UnknownError, exception);
            }
            return new MoveLessonsResult(MoveLessonsState.Success);
        }

        /// <summary>
        /// Runs the forward shift for every appointment in the range, in date order. Each call
        /// shifts again, so two consecutive appointments of one course in the range both end up
        /// empty and their plans move two slots, if two empty slots exist.
        /// </summary>
        private async Task<MoveLessonsResult> MoveLessons(DateTime firstDate, DateTime lastDate)
        {
            var result = new MoveLessonsResult(MoveLessonsState.Success);

            var appointments = GetAppointmentsBetween(firstDate, lastDate).OrderBy(appointment => appointment.firstDay).ToList();
            foreach (var appointment in appointments)
            {
                // Appointments without a course are skipped.
                var course = GetCourse(appointment);
                if (course != null)
                {
                    var moveLessonsResult = await MoveLessons(course.id, appointment.id);
                    // UnknownError overrides any other state and keeps the exception of the latest
                    // failure. NoEmptyLesson is reported only if no error has been recorded.
                    if (moveLessonsResult.State != MoveLessonsState.Success)
                    {
                        if (moveLessonsResult.State == MoveLessonsState.UnknownError)
                        {
                            result = new MoveLessonsResult(MoveLessonsState.UnknownError, moveLessonsResult.Exception);
                        }
                        if (moveLessonsResult.State == MoveLessonsState.NoEmptyLesson && result.State != MoveLessonsState.UnknownError)
                        {
                            result = new MoveLessonsResult(MoveLessonsState.NoEmptyLesson);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Collects every student with a birthday from the courses, each paired with this year's
        /// birthday date and its position relative to the current week. Dates outside the four
        /// windows are still returned, with Type Unknown.
        /// </summary>
        public List<StudentBirthdayAggregate> GetStudentsWithBirthdays1Week()
        {
            var studentBirthdayAggregate = new List<StudentBirthdayAggregate>();

            var today = DateTime.Today;
            var (monday, sunday) = (today.StartOfWeek(DayOfWeek.Monday), today.EndOfWeek(DayOfWeek.Sunday));

            var students = new List<Student>();
            // A student in several courses is added once, compared by id.
            foreach (var course in GetCourses(false, false))
            {
                foreach (var student in GetStudents(course))
                {
                    if (!students.Any(student_ => student.id == student_.id))
                    {
                        students.Add(student);
                    }
                }
            }

            foreach (var student in students)
            {
                var birthday = student.GetBirthday();
                if (birthday.HasValue)
                {
                    try
                    {
                        // Dates are compared within today's year only. For Feb 29 in a non-leap
                        // year the DateTime constructor throws, and the catch drops that student
                        // from the result.
                        var birthdayCurrentYear = new DateTime(today.Year, birthday.Value.Month, birthday.Value.Day);
                        studentBirthdayAggregate.Add(new StudentBirthdayAggregate()
                        {
                            Student = student,
                            Birthday = birthdayCurrentYear,
                            Type = GetBirthdayType(birthdayCurrentYear, today, monday, sunday)
                        });
                    }
                    catch (Exception) { }
                }
            }
            return studentBirthdayAggregate;
        }

        /// <summary>
        /// Example with today Wed 10, monday 8, sunday 14: the 10th gives Today, the 9th ThisWeek,
        /// the 3rd LastWeek, the 18th NextWeek and the 25th Unknown.
        /// </summary>
        private BirthdayType GetBirthdayType(DateTime birthday, DateTime today, DateTime monday, DateTime sunday)
        {
            var birthdayThisYear = new DateTime(today.Year, birthday.Month, birthday.Day);

            if (birthdayThisYear == today) { return BirthdayType.Today; }

            // Today is excluded on both sides because it was already returned as Today.
            if ((birthdayThisYear < today && birthdayThisYear >= monday) || (birthdayThisYear > today && birthdayThisYear <= sunday)) { return BirthdayType.ThisWeek; }

            if (birthdayThisYear < monday && birthdayThisYear >= monday.AddDays(-7)) { return BirthdayType.LastWeek; }
            if (birthdayThisYear > sunday && birthdayThisYear <= sunday.AddDays(7)) { return BirthdayType.NextWeek; }

            return BirthdayType.Unknown;
        }

        /// <summary>
        /// Returns the internal list itself, not a copy, so callers that change it change the
        /// service's list.
        /// </summary>
        public IList<RemarkStatus> GetRemarkStatuus()
        {
            return _remarkStatuus;
        }
    }
}
