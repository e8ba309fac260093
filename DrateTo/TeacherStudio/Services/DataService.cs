/*
 * Answers queries for appointments, attendance, checklists and courses, mostly from in-memory
 * lists such as _appointments, _appointmentRules, _blockerEvents, _attendances and _checklists. A
 * course reaches its appointments through its appointment rules, and these can be filtered against
 * blocker events that fully cover their time span. Attendance records are found by course
 * membership and appointment, and an unsaved default record can be built when none is stored. A
 * few methods read rows from the SQLite connection instead of the lists, AcceptCancelDays writes
 * changes back through UpdateObject, and the per-student attendance list for an appointment is
 * built under _operationLocker.
 */
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.Services;
using DrateTo.TeacherStudio.ViewModels;
using SQLite;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace DrateTo.TeacherStudio.Services
{
    public partial class DataService : IDataService
    {
        #region Appointments

        /// <summary>
        /// Follows grading record, then attendance, then appointment: the first grading record for
        /// this membership and criteria gives an attendance id, which must be one of this
        /// membership's own attendances before the appointment is resolved from it. Any step that
        /// finds nothing makes the result null.
        /// </summary>
        public Appointment GetAppointment(CourseMembership courseMembership, GradingCriteria gradingCriteria)
        {
            var gradingRecord = _gradingRecords
                .Where(gradingRecord_ => gradingRecord_.coursemembershipFK == courseMembership.id && gradingRecord_.gradingcriteriaFK == gradingCriteria.id)
                .FirstOrDefault();
            if (gradingRecord != null)
            {
                // Only this membership's attendances are searched, so an attendanceFK that points
                // to another membership's record also ends in null.
                var attendance = GetAttendances(courseMembership)
                    .Where(attendance_ => attendance_.id == gradingRecord.attendanceFK)
                    .FirstOrDefault();
                if (attendance != null)
                {
                    return GetAppointment(attendance);
                }
            }
            return null;
        }

        public Appointment GetAppointment(Course course, Student student, GradingCriteria gradingCriteria)
        {
            // The membership may be null when the student is not in the course. In that case
            // there is no appointment and null is returned.
            var courseMembership = GetCourseMembership(course, student);
            if (courseMembership == null)
            {
                return null;
            }
            return GetAppointment(courseMembership, gradingCriteria);
        }

        public AppointmentRule GetAppointmentRule(Appointment appointment)
        {
            // Null when no rule has the appointment's appointmentruleFK. RemoveBlockedAppointments
            // uses that null to drop the appointment.
            return _appointmentRules.FirstOrDefault(appointmentRule => appointmentRule.id == appointment.appointmentruleFK);
        }

        public List<AppointmentRule> GetAppointmentRules(Course course)
        {
            return _appointmentRules.Where(appointmentRule => appointmentRule.courseFK == course.id).ToList();
        }

        /// <summary>
        /// Results are grouped rule by rule, in the order GetAppointmentRules returns them, not
        /// sorted by date. No blocker filtering happens here.
        /// </summary>
        public IList<Appointment> GetAppointments(Course course)
        {
            var applicableRules = GetAppointmentRules(course);

            var appointments_ = new List<Appointment>();
            foreach (var rule in applicableRules)
            {
                appointments_.AddRange(GetAppointments(rule));
            }
            return appointments_;
        }

        public IList<Appointment> GetAllNotBlockedAppointments()
        {
            // The rule check is on, so appointments with no known rule are left out as well as
            // blocked ones.
            var appointments = GetAppointments();
            return RemoveBlockedAppointments(appointments);
        }

        /// <summary>
        /// With checkForCourseAppointment false, no rule is looked up and every appointment goes
        /// through the blocker test.
        /// </summary>
        public IList<Appointment> RemoveBlockedAppointments(IList<Appointment> appointments, bool checkForCourseAppointment = true)
        {
            var notBlockedAppointments = new List<Appointment>();
            foreach (var appointment in appointments)
            {
                var checkBlockers = true;
                if (checkForCourseAppointment)
                {
                    var appointmentRule = GetAppointmentRule(appointment);
                    if (appointmentRule == null)
                    {
                        // An appointment whose rule is missing is dropped, not kept.
                        continue;
                    }
                    if (appointmentRule.courseFK == null || appointmentRule.cancelsLessons)
                    {
                        checkBlockers = false;
                    }
                }
                // IsNotBlocked returns true when no blocker covers the appointment,
                // so only appointments outside every blocker are kept. Appointments without a
                // course and appointments whose rule cancels lessons bypass the blocker check and
                // are always kept.
                if (!checkBlockers || IsNotBlocked(appointment))
                {
                    notBlockedAppointments.Add(appointment);
                }
            }
            return notBlockedAppointments;
        }

        public bool IsNotBlocked(Appointment appointment)
        {
            // Tests the appointment's whole span, from FirstDayWithTime to LastDayWithTime.
            return IsNotBlocked(appointment.FirstDayWithTime, appointment.LastDayWithTime);
        }

        /// <summary>
        /// Example: a blocker from 08:00 to 12:00 covers an appointment from 09:00 to 10:00, so the
        /// result is false. An appointment from 11:00 to 13:00 is not covered, so the result is
        /// true. With no blockers at all the result is true.
        /// </summary>
        public bool IsNotBlocked(DateTime startTime, DateTime endTime)
        {
            // Returns true when no blocker fully covers the range.
            // A blocker that only partly overlaps the range does not count as covering it.
            return !_blockerEvents.Any(blocker => blocker.FirstDayWithTime <= startTime 
                && blocker.LastDayWithTime >= endTime);
        }

        /// <summary>
        /// Null when no blocker covers the range.
        /// </summary>
        public BlockerEvents GetBlockerEvent(DateTime startTime, DateTime endTime)
        {
            // Uses the same full-coverage test as IsNotBlocked, so a blocker that only partly
            // overlaps the range is never returned. With several matching blockers, the first one
            // in the list wins.
            return _blockerEvents.FirstOrDefault(blocker => blocker.FirstDayWithTime <= startTime 
                && blocker.LastDayWithTime >= endTime);
        }

        /// <summary>
        /// Every appointment here comes from this course's rules, so the rule lookup is switched
        /// off with false. As a result, appointments are checked against blockers even when their
        /// rule cancels lessons, unlike the default in RemoveBlockedAppointments.
        /// </summary>
        public IList<Appointment> GetAppointments(Course course, bool removeBlockedAppointments)
        {
            var applicableRules = GetAppointmentRules(course);

            var appointments_ = new List<Appointment>();
            foreach (var rule in applicableRules)
            {
                var appointmentsForRule = GetAppointments(rule);
                if (removeBlockedAppointments)
                {
                    var notBlocked = RemoveBlockedAppointments(appointmentsForRule, false);
                    appointments_.AddRange(notBlocked);
                }
                else
                {
                    appointments_.AddRange(appointmentsForRule);
                }
            }
            return appointments_;
        }

        public IList<Appointment> GetAppointments(AppointmentRule appointmentRule)
        {
            return _appointments.Where(appointment => appointment.appointmentruleFK == appointmentRule.id).ToList();
        }

        /// <summary>
        /// Steps one day at a time from firstDate to lastDate and compares only the date parts, so
        /// times of day are ignored. When lastDate is before firstDate the result is empty. An
        /// appointment is added once for each day in the range on which HitsDate is true, so a
        /// multi-day appointment can appear more than once.
        /// </summary>
        public IList<Appointment> GetAppointmentsBetween(DateTime firstDate, DateTime lastDate)
        {
            var appointments_ = new List<Appointment>();
            for (var date_ = firstDate; date_.Date <= lastDate.Date; date_ = date_.AddDays(1))
            {
                // The lambda captures date_, but AddRange enumerates the query before date_ moves
                // to the next day, so each day is filtered with its own date.
                var appointments__ = _appointments.Where(appointment => appointment.HitsDate(date_));
                appointments_.AddRange(appointments__);
            }

            return appointments_.ToList();
        }

        /// <summary>
        /// Sets the reason and flag on every appointment in the range and saves each through
        /// UpdateObject. The defaults, an empty reason and not cancelled, clear an earlier
        /// cancellation. An appointment listed twice by GetAppointmentsBetween is updated twice and
        /// returned twice.
        /// </summary>
        private IList<Appointment> AcceptCancelDays(DateTime firstDate, DateTime lastDate, string cancelReason = "", bool isCancelled = false)
        {
            var appointments_ = GetAppointmentsBetween(firstDate, lastDate);

            foreach (var appointment_ in appointments_)
            {
                appointment_.cancellation = cancelReason;
                appointment_.isCancelled = isCancelled;
                UpdateObject(appointment_);
            }

            return appointments_;
        }

        /// <summary>
        /// Alle Termine an diesem Tag abfragen.
        /// </summary>
        /// <param name="date">Das Datum</param>
        public IList<Appointment> GetAppointments(DateTime date, bool removeBlockedAppointments)
        {
            // The blocker removal uses the default rule check. Appointments without a known rule
            // are dropped, and those whose rule has no course or cancels lessons are kept even
            // inside a blocker.
            var appointments = _appointments.Where(appointment => appointment.HitsDate(date));
            if (removeBlockedAppointments)
            {
                return RemoveBlockedAppointments(appointments.ToList());
            }
            return appointments.ToList();
        }

        #endregion

        #region Attendance

        /// <summary>
        /// Einen Anwesenheitsdatensatz mit einer bestimmten ID herausfinden
        /// </summary>
        /// <param name="id">Die Datenbank-ID der gesuchten Anwesenheit</param>
        /// <returns>Die gesuchte Anwesenheit</returns>
        public Attendance GetAttendance(int id)
        {
            // Searches only the cached list and returns null when no record has this id.
            return _attendances.FirstOrDefault(attendance => attendance.id == id);
        }

        /// <summary>
        /// Loads the membership and the appointment by primary key from the connection, not from
        /// the cached lists, before the cached attendance lookup.
        /// </summary>
        private Attendance GetAttendance(int courseMembershipId, int appointmentId, bool create = true)
        {
            var courseMembership = _connection.Get<CourseMembership>(courseMembershipId);
            var appointment = _connection.Get<Appointment>(appointmentId);
            return GetAttendance(courseMembership, appointment, create);
        }

        public Attendance GetAttendance(CourseMembership courseMembership, Appointment appointment, bool create = true)
        {
            // A null membership skips the cached lookup. No new record is built for it, so
            // null is returned.
            if (courseMembership != null)
            {
                // When several records share both keys, the first one in the list is returned.
                var attendance = _attendances
                    .Where(attendance_ => attendance_.appointmentFK == appointment.id &&
                        attendance_.coursemembershipFK == courseMembership.id)
                    .FirstOrDefault();
                if (attendance != null)
                {
                    return attendance;
                }
            }
            // The new record starts as Present and is flagged IsNew. It is not added to
            // _attendances or saved here, so each call without a stored record returns a fresh
            // instance.
            if (create && courseMembership != null)
            {
                return new Attendance()
                {
                    appointmentFK = appointment.id,
                    attendancestatusFK = AttendanceStatusEnum.Present.GetDBId(),
                    coursemembershipFK = courseMembership.id,
                    IsNew = true
                };
            }
            return null;
        }

        public Attendance GetAttendance(Course course, Student student, Appointment appointment, bool create = true)
        {
            // The membership is null when the student is not in the course, which makes the result
            // null.
            var courseMembership = GetCourseMembership(course, student);
            return GetAttendance(courseMembership, appointment, create);
        }

        public IList<Attendance> GetAttendances(Appointment appointment)
        {
            return _attendances.Where(attendance => attendance.appointmentFK == appointment.id).ToList();
        }

        public bool HasRemark(Attendance attendance)
        {
            // Any status other than present counts as a remark on its own, before the flags, the
            // text and the linked remarks are checked.
            if (GetAttendanceStatus(attendance) != AttendanceStatusEnum.Present) return true;
            // Remarks linked through _attendanceRemarks are matched by the attendance's id.
            return attendance.homeworkMissing ||
                attendance.materialsMissing ||
                !string.IsNullOrEmpty(attendance.remark) ||
                _attendanceRemarks.Any(attendanceRemark => attendanceRemark.attendanceFK == attendance.id);
        }

        /// <summary>
        /// Hole alle Anwesenheitsdatensätze für einen bestimmten Student in diesem Kurs.
        /// </summary>
        /// <param name="courseMembership">Die Kursmitgliedschaft des Studenten</param>
        /// <param name="filterForRemarks">Nur Anwesenheitsdatensätze mit Bemerkung</param>
        /// <returns>Eine Liste aller möglichen Anwesenheitsdatensätze.</returns>
        public IList<Attendance> GetAttendances(CourseMembership courseMembership, bool filterForRemarks = false)
        {
            // A missing membership yields an empty list rather than null, so callers can enumerate
            // the result directly.
            if (courseMembership == null)
            {
                return new List<Attendance>();
            }
            var attendances_ = _attendances.Where(attendance_ => attendance_.coursemembershipFK == courseMembership.id);

            if (!filterForRemarks)
            {
                return attendances_.ToList();
            }
            else
            {
                // Keeps only records for which HasRemark holds, which includes any non-present
                // status.
                return attendances_.Where(attendance => HasRemark(attendance)).ToList();
            }
        }

        /// <summary>
        /// Hole alle Anwesenheitsdatensätze für einen bestimmten Student in diesem Kurs.
        /// </summary>
        /// <param name="course">Der Kurs</param>
        /// <param name="student">Der gesuchte Student im Kurs</param>
        /// <returns>Eine Liste aller möglichen Anwesenheitsdatensätze.</returns>
        public IList<Attendance> GetAttendances(Course course, Student student, bool filterForRemarks = false)
        {
            var courseMembership = GetCourseMembership(course, student);
            return GetAttendances(courseMembership, filterForRemarks);
        }

        /// <summary>
        /// Zu einem Termin die Anwesenheitsdatensätze besorgen für alle Studenten im Kurs.
        /// </summary>
        /// <param name="course">Der Kurs</param>
        /// <param name="appointment">Der Termin</param>
        /// <returns>Eine Liste mit allen Studenten im Kurs und ihren Anwesenheitsdatensätzen.</returns>
        public IList<Tuple<Student, Attendance>> GetAttendances(Course course, Appointment appointment)
        {
            // Builds the whole list while holding _operationLocker, so other code that takes the
            // same lock cannot run at the same time.
            lock (_operationLocker)
            {
                var attendances = new List<Tuple<Student, Attendance>>();

                var courseMemberships = _courseMemberships.Where(courseMembership => courseMembership.courseFK == course.id);
                // Students come in the order set by the sort settings. Only students with a
                // membership in this course are included, so the result follows that order.
                foreach (var student_ in StudentHelper.GetSortedStudents(_students, _settingsService.SortByFirstName, _settingsService.SortByIdFirst, (GenderSortingStrategy)_settingsService.GenderSortingStrategy))
                {
                    // If a student has several memberships in the course, only the first one is
                    // used.
                    var courseMembership_ = courseMemberships.Where(courseMembership_ => courseMembership_.studentFK == student_.id).FirstOrDefault();
                    if (courseMembership_ != null)
                    {
                        // With create left at true and a non-null membership, every entry gets an
                        // attendance. Students without a stored record get an unsaved Present
                        // default.
                        var attendance = GetAttendance(courseMembership_, appointment);
                        attendances.Add(new Tuple<Student, Attendance>(student_, attendance));
                    }
                }

                return attendances;
            }
        }

        public AttendanceStatusEnum GetAttendanceStatus(Attendance attendance)
        {
            // A missing record counts as present.
            if (attendance == null)
            {
                return AttendanceStatusEnum.Present;
            }
            return attendance.attendancestatusFK.GetAttendanceStatus();
        }

        /// <summary>
        /// Alle Anwesenheitsdatensätze mit Bemerkung für diesen Student holen.
        /// </summary>
        /// <param name="course">Der Kurs</param>
        /// <param name="student">Der gesuchte Student im Kurs</param>
        /// <returns>Eine Liste aller möglichen Anwesenheitsdatensätze.</returns>
        public IList<Attendance> GetAttendancesWithRelevantInfo(Course course, Student student)
        {
            var courseMembership = GetCourseMembership(course, student);
            if (courseMembership != null)
            {
                // Returns an empty list when the student has no membership. Otherwise the records
                // are filtered down to those with a remark or a status other than present.
                return GetAttendances(courseMembership).Where(
                    attendance => HasRemark(attendance) || GetAttendanceStatus(attendance) != AttendanceStatusEnum.Present).ToList();
            }
            return new List<Attendance>();
        }

        #endregion

        #region Checklist

        /// <summary>
        /// Pairs each entry of the checklist with its student, in the order of _checklistEntries.
        /// Student stays null when no student has the entry's id.
        /// </summary>
        public IList<ChecklistEntryStudentAggregate> GetChecklistEntriesAndStudents(Checklist checklist)
        {
            var aggregates = new List<ChecklistEntryStudentAggregate>();
            var checklistEntries = _checklistEntries.Where(checklistEntry => checklistEntry.checklistFK == checklist.id);
            // The student list is loaded once, before the loop, and reused for every entry.
            var students = GetStudents("");
            foreach (var checkListEntry in checklistEntries)
            {
                var student = students.Where(student_ => student_.id == checkListEntry.studentFK.Value).FirstOrDefault();
                aggregates.Add(new ChecklistEntryStudentAggregate()
                {
                    ChecklistEntry = checkListEntry,
                    Student = student
                });
            }
            return aggregates;
        }

        public IList<ChecklistEntry> GetChecklistEntries(Checklist checklist)
        {
            var checklistEntries = _checklistEntries.Where(checklistEntry => checklistEntry.checklistFK == checklist.id);
            return checklistEntries.ToList();
        }

        public IList<Checklist> GetChecklists(string checklistType)
        {
            var checklists = _checklists.Where(checklist => checklist.checklisttypeFK == checklistType);
            return checklists.ToList();
        }

        public IList<Checklist> GetChecklists(Course course, string checklistType)
        {
            var terms = GetTerms(course);
            // Keeps checklists of the given type whose courseFK equals the id of one of the terms
            // GetTerms returns for the course.
            var checklists = _checklists.Where(checklist => checklist.checklisttypeFK == checklistType && terms.Any(term => term.id == checklist.courseFK));
            return checklists.ToList();
        }

        #endregion

        #region Course

        public Course GetCourse(int id)
        {
            // Searches only _coursesWithTerms and returns null when the id is not found.
            return _coursesWithTerms.FirstOrDefault(course => course.id == id);
        }

        public Course GetCourseById(int courseId)
        {
            // Reads the row straight from the connection and does not use the cached course list.
            return _connection.Get<Course>(courseId);
        }

        public Course GetCourse(AppointmentRule appointmentRule)
        {
            // A rule whose courseFK is null matches no course, so null is returned.
            return _coursesWithTerms.FirstOrDefault(course => course.id == appointmentRule.courseFK);
        }

        #endregion
    }
}
