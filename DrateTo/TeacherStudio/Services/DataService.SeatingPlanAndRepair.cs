/*
 * Stores each course's seating plan as a checklist whose entries hold one JSON-serialized Seat
 * each. It also reports grading criteria that some but not all students have grades for, shrinks
 * stored student pictures, and runs a set of database repair passes. Saving a plan replaces it
 * whole: the old checklist is deleted and a new one is filled, and loading keeps the first seat
 * found for each column and row. FixDatabase runs the repair passes in a fixed order on a
 * background task, each handing back a count by ref, and turns every nonzero count into a
 * localized report line. DBHasErrors checks two of the same conditions without changing anything.
 */
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.Models.Factories;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using SQLite;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data.Common;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Timers;

namespace DrateTo.TeacherStudio.Services;

public partial class DataService : IDataService
{
    /// <summary>
    /// Returns an empty list when the course has no seating plan checklist. Each entry's remark is
    /// deserialized into a Seat, and later entries at an already used position are dropped. For
    /// example, two entries at column 3, row 2 yield one seat, the one enumerated first. Column and
    /// row are dereferenced with .Value, so an entry whose JSON lacks either throws instead of
    /// being skipped.
    /// </summary>
    public List<Seat> LoadSeatingPlan(Course course)
    {
        List<Seat> plans = new();
        // Tuple compares by value, so Contains matches an equal column and row even though each
        // entry builds a new Tuple instance; the lookup is linear, so checking grows quadratically
        // with the number of seats.
        List<Tuple<int, int>> alreadyTakenSpotsByColumnAndRow = [];

        var planCheckList = GetSeatingPlanCheckklist(course);
        if (planCheckList is not null)
        {
            foreach (var dataModel in GetChecklistEntriesAndStudents(planCheckList))
            {
                var planEntry = JsonSerializer.Deserialize<Seat>(dataModel.ChecklistEntry.remark, ModelSerializerContext.Default.Seat);
                var columnAndRowTaken = new Tuple<int, int>(planEntry!.column!.Value, planEntry!.row!.Value);

                // make sure we do not save obsolete plans wher are stored twice but in the connected to the same table / chair
                if (!alreadyTakenSpotsByColumnAndRow.Contains(columnAndRowTaken))
                {
                    plans.Add(planEntry);
                    alreadyTakenSpotsByColumnAndRow.Add(columnAndRowTaken);
                }
            }
        }
        return plans;
    }

    /// <summary>
    /// Rebuilds the whole plan under _operationLocker, so a concurrent save cannot interleave its
    /// delete and inserts with this one. Seats whose courseMembershipFK matches no cached
    /// membership are skipped without error. Each entry records the student's key, while the seat's
    /// position lives only in the JSON remark that LoadSeatingPlan reads back.
    /// </summary>
    private void UpdateSeatingPlan(int courseId, List<Seat> seatingPlans)
    {
        lock (_operationLocker)
        {
            var course = _connection.Get<Course>(courseId);
            var planCheckList = GetSeatingPlanCheckklist(course);
            if (planCheckList is not null)
            {
                DeleteObject(planCheckList);
                planCheckList = null;
            }
            // The block above leaves planCheckList null in every case, so a fresh checklist is
            // created on every save.
            if (planCheckList is null)
            {
                planCheckList = new Checklist
                {
                    courseFK = course.id,
                    dueDate = new DateTime(2000, 1, 1),
                    checklisttypeFK = "checklist",
                    title = "SeatingPlan"
                };
                // The entries built below take planCheckList.id, so the checklist has to be
                // inserted before the loop.
                InsertObject(planCheckList);
            }
            foreach (var seat in seatingPlans)
            {
                // SingleOrDefault throws if two cached memberships share an id, and returns null
                // when none matches, which skips the seat.
                var courseMembership = _courseMemberships.SingleOrDefault(membership_ => membership_.id == seat.courseMembershipFK);
                if (courseMembership is not null)
                {
                    var seatingPlanChecklistEntry = new ChecklistEntry
                    {
                        checklistFK = planCheckList.id,
                        remark = JsonSerializer.Serialize(seat, ModelSerializerContext.Default.Seat),
                        studentFK = courseMembership.studentFK
                    };
                    InsertObject(seatingPlanChecklistEntry);
                }
            }
        }
    }

    /// <summary>
    /// Resolves attendance to membership to student through the cached lists; returns null when
    /// either lookup finds nothing.
    /// </summary>
    public Student? GetStudent(Course course, Attendance attendance)
    {
        var courseMembership = _courseMemberships.SingleOrDefault(membership => membership.id == attendance.coursemembershipFK);
        if (courseMembership is not null)
        {
            return _students.SingleOrDefault(student => student.id == courseMembership.studentFK);
        }
        return null;
    }

    /// <summary>
    /// A non-category criterion is reported only when it has at least one record and its record
    /// count differs from the course's student count. Zero records counts as not started, and equal
    /// counts as complete. Example: 25 students and 20 records give MissingStudents = 5, with
    /// NotYetGradedStudents listing each student whose membership has no record for the criterion.
    /// </summary>
    public List<ContinueGradeAggregate> GetGradingCriteriasToContinue(Course course)
    {
        List<ContinueGradeAggregate> result = new();
        List<Student> students = GetStudents(course).ToList();
        List<GradingCriteria> gradingCriterias = GetGradingCriterias(course).ToList();
        foreach (var gradingCriteria in gradingCriterias.Where(gradingCriteria_ => gradingCriteria_.isCategory == false))
        {
            var gradingRecords = GetGradingRecords(gradingCriteria);
            if ((gradingRecords.Count > 0) && (gradingRecords.Count != students.Count))
            {
                List<Student> gradingMissingStudents = new();
                foreach (var student in students)
                {
                    // The membership's id is read directly, so a student without a membership in
                    // this course throws here.
                    var courseMembership = GetCourseMembership(course, student);
                    var isGraded = gradingRecords.Any(gradingRecord => gradingRecord.coursemembershipFK == courseMembership.id);
                    if (isGraded == false)
                    {
                        gradingMissingStudents.Add(student);
                    }
                }
                // Ancestors of the criterion, nearest parent first, taken from the list already
                // loaded for the course.
                var parentGradingTree = GetGradingCriterias(gradingCriterias, gradingCriteria).ToList();
                var grade = new ContinueGradeAggregate
                {
                    GradingCriteria = gradingCriteria,
                    MissingStudents = students.Count - gradingRecords.Count,
                    Students = students.Count,
                    GradingTree = parentGradingTree,
                    NotYetGradedStudents = gradingMissingStudents
                };
                result.Add(grade);
            }
        }
        return result;
    }

    /// <summary>
    /// Follows gradingcriteriaFK links upward and stops at the first parent id not found in
    /// courseGradingCriterias. The criterion itself is not included. Example: if C's parent is B
    /// and B's parent is A, the result for C is [B, A]. A cycle in the parent links would keep this
    /// loop running.
    /// </summary>
    private List<GradingCriteria> GetGradingCriterias(List<GradingCriteria> courseGradingCriterias, GradingCriteria gradingCriteria)
    {
        List<GradingCriteria> gradingTree = new();
        GradingCriteria? gradingCriteria_parent = courseGradingCriterias.FirstOrDefault(gradingCriteria_ => gradingCriteria_.id == gradingCriteria.gradingcriteriaFK);
        while (gradingCriteria_parent is not null)
        {
            gradingTree.Add(gradingCriteria_parent);
            gradingCriteria_parent = courseGradingCriterias.FirstOrDefault(gradingCriteria_ => gradingCriteria_.id == gradingCriteria_parent.gradingcriteriaFK);
        }
        return gradingTree;
    }

    /// <summary>
    /// Loads only student ids first, then each full row, decrypts it, and replaces every non-demo
    /// picture with a thumbnail created at size 140, writing the student back. On success it sets
    /// PicturesOptimized, closes the pending message box, reports the bytes saved and invalidates
    /// the cached data. Any exception shows an error message box and is rethrown to the caller.
    /// </summary>
    public async Task OptimizePictures()
    {
        try
        {
            var students = _connection.Query<Student>("SELECT id FROM Student").ToImmutableList();
            long toalLengthBefore = 0;
            long toalLengthAfter = 0;

            // The loop runs off the calling thread; the two totals are captured by the closure and
            // read only after the await completes.
            await Task.Run(async () =>
            {
                foreach (var studentCopy in students)
                {
                    // have to load the complete student, which loads into another 
                    // instance than studentCopy, so we cannot reference to studentCopy
                    Student student = _connection.Query<Student>("SELECT * FROM Student WHERE id = ?", studentCopy.id).Single();

                    // The picture is read only after decryption with the current encryption state,
                    // since it is base64-decoded next.
                    DecryptStudent(GetEncryptionState(), student);

                    if ((student.demoData == false) && (string.IsNullOrEmpty(student.picture) == false))
                    {
                        // get binary string data
                        byte[] picBytes = Convert.FromBase64String(student.picture);
                        long lengthBefore = picBytes.Length;
                        toalLengthBefore += lengthBefore;
                        using (MemoryStream memoryStream = new MemoryStream(picBytes))
                        {
                            using (var thumbnail = await _picturePickerService.CreateThumbnaiImage(memoryStream, 140))
                            {
                                picBytes = thumbnail.ToArray();
                                long lengthAfter = picBytes.Length;
                                toalLengthAfter += lengthAfter;
                                student.picture = Convert.ToBase64String(picBytes);
                                UpdateObject(student);
                            }
                        }
                    }
                }
            });

            _settingsService.PicturesOptimized = true;
            // Clamped at zero so that thumbnails coming out larger in total cannot produce a
            // negative value before the cast to ulong; that case shows the "not necessary" message
            // instead.
            long savedSpace = Math.Max(toalLengthBefore - toalLengthAfter, 0);

            _messageBoxService.Cancel();
            if (savedSpace > 0)
            {
                await _messageBoxService.ShowAsync(string.Format(Resources.OptimizePicturesResult, ((ulong)savedSpace).ToFileSize()), Resources.OptimizePictures);
            }
            else
            {
                await _messageBoxService.ShowAsync(Resources.OptimizePicturesNotNecessaryResult, Resources.OptimizePictures);
            }
            InvalidateAll(null);

        }
        catch (Exception exc)
        {
            await _messageBoxService.ShowAsync(Resources.OptimizePicturesErrorMessage + "\n" + exc.Message, Resources.OptimizePicturesError);
            throw;
        }
    }

    /// <summary>
    /// Uses the first cached exam entry for the appointment; firstGradeText is its criteriaTitle,
    /// or an empty string when none exists.
    /// </summary>
    public bool HasGrades(Appointment appointment, out string firstGradeText)
    {
        var examDueInAppointment = _examsDueInAppointment.FirstOrDefault(exam_ => exam_.appointmentId == appointment.id);
        firstGradeText = examDueInAppointment?.criteriaTitle ?? string.Empty;
        return examDueInAppointment is not null;
    }

    public async Task<string> FixDatabase()
    {
        // All repairs and the report run on a worker thread, and the caller awaits the finished
        // text.
        return await Task.Run(() =>
        {
            StringBuilder outputMessage = new StringBuilder();

            int fixFaultyGradingRecordAttendanceAssociations = 0;
            int pruneRedundantAttendances = 0;
            int mergeAttendances = 0;
            int fixedMissingFirstnames = 0;
            int fixedMissingLastnames = 0;
            int prunedOrphanedGradingCriteria = 0;
            int prunedOrphanedGradingRecord = 0;
            int prunedRedundantGradingRecord = 0;
            int mergedGradingRecord = 0;
            int createdMissingGradingTree = 0;
            int fixedAppointmentsWrongFormat = 0;
            int fixedAppointmentRulesWrongFormat = 0;

            // Attendances are reassigned to their grading record's membership before duplicates
            // are searched, because duplicates are grouped by membership. Reassigned attendances
            // are therefore matched under their corrected membership.
            FixFaultyGradingRecordAttendanceAssociations(ref fixFaultyGradingRecordAttendanceAssociations);
            FixDuplicateAttendances(ref pruneRedundantAttendances, ref mergeAttendances);
            FixMissingNames(ref fixedMissingFirstnames, ref fixedMissingLastnames);
            FixOrphanedGradingCriterias(ref prunedOrphanedGradingCriteria);
            FixOrphanedGradingRecords(ref prunedOrphanedGradingRecord);
            FixDuplicateGrades(ref prunedRedundantGradingRecord, ref mergedGradingRecord);
            FixMissingGradingTrees(ref createdMissingGradingTree);
            FixAppointmentsWrongFormat(ref fixedAppointmentsWrongFormat);
            FixAppointmentRulesWrongFormat(ref fixedAppointmentRulesWrongFormat);

            if (fixFaultyGradingRecordAttendanceAssociations > 0)
            {
                outputMessage.AppendLine(string.Format(Resources.FixDataBaseReassociateAttendances, fixFaultyGradingRecordAttendanceAssociations));
            }

            if (pruneRedundantAttendances > 0)
            {
                outputMessage.AppendLine(string.Format(Resources.FixDataBasePruneRedundantAttendance, pruneRedundantAttendances));
            }

            if (mergeAttendances > 0)
            {
                outputMessage.AppendLine(string.Format(Resources.FixDataBaseMergeAttendance, mergeAttendances));
            }

            if ((fixedMissingFirstnames > 0) || (fixedMissingLastnames > 0))
            {
                outputMessage.AppendLine(string.Format(Resources.FixDataBaseNames, fixedMissingFirstnames, fixedMissingLastnames));
            }

            if (prunedOrphanedGradingCriteria > 0)
            {
                outputMessage.AppendLine(string.Format(Resources.FixOprhanedGradingCriterias, prunedOrphanedGradingCriteria));
            }

            if (prunedOrphanedGradingRecord > 0)
            {
                outputMessage.AppendLine(string.Format(Resources.FixOprhanedGradingRecords, prunedOrphanedGradingRecord));
            }

            if (prunedRedundantGradingRecord > 0)
            {
                outputMessage.AppendLine(string.Format(Resources.FixDataBasePruneRedundantGradingRecords, prunedRedundantGradingRecord));
            }

            if (mergedGradingRecord > 0)
            {
                outputMessage.AppendLine(string.Format(Resources.FixDataBaseMergeGradingRecords, mergedGradingRecord));
            }

            if (createdMissingGradingTree > 0)
            {
                outputMessage.AppendLine(string.Format(Resources.FixDataBaseMissingGradingTrees, createdMissingGradingTree));
            }

            // Report lines list appointment rules before appointments, the reverse of the order
            // the repairs ran in.
            if (fixedAppointmentRulesWrongFormat > 0)
            {
                outputMessage.AppendLine(string.Format(Resources.FixDatabaseAppointmentRulesWrongFormat, fixedAppointmentRulesWrongFormat));
            }

            if (fixedAppointmentsWrongFormat > 0)
            {
                outputMessage.AppendLine(string.Format(Resources.FixDatabaseAppointmentsWrongFormat, fixedAppointmentsWrongFormat));
            }

            // No pass reported a change, so the single no-errors text is returned instead of an
            // empty string.
            if (outputMessage.Length == 0)
            {
                return Resources.FixDatabaseNoErrors;
            }
            return outputMessage.ToString();
        });
    }

    /// <summary>
    /// TryParse with the current culture; true for text such as "08:30:00", false for a bare tick
    /// count such as "306000000000".
    /// </summary>
    private bool IsTimeSpanAsString(string timeSpanString)
    {
        TimeSpan ts;
        return TimeSpan.TryParse(timeSpanString, out ts);
    }

    /// <summary>
    /// Rereads the raw start and end columns as strings, bypassing the TimeSpan mapping. When
    /// startTime is not TimeSpan text, both values are treated as tick counts. For example,
    /// "306000000000" ticks becomes 08:30:00. Only startTime is tested, so an endTime that is not a
    /// plain integer makes long.Parse throw. FirstOrDefault followed by ! means a missing row
    /// throws as well. The count is reset to zero first.
    /// </summary>
    private void FixAppointmentRulesWrongFormat(ref int fixedAppointmentRulesWrongFormat)
    {
        fixedAppointmentRulesWrongFormat = 0;

        foreach (var appointmentRule in _appointmentRules)
        {
            var appointmentRuleFormatFix = _connection.Query<AppointmentRuleFormatFix>("SELECT startTime, endTime FROM AppointmentRule WHERE AppointmentRule.id = ?", appointmentRule.id).FirstOrDefault();
            if (IsTimeSpanAsString(appointmentRuleFormatFix!.startTime) == false)
            {
                appointmentRule.startTime = new TimeSpan(long.Parse(appointmentRuleFormatFix!.startTime));
                appointmentRule.endTime = new TimeSpan(long.Parse(appointmentRuleFormatFix!.endTime));
                UpdateObject(appointmentRule);
                fixedAppointmentRulesWrongFormat++;
            }
        }
    }

    /// <summary>
    /// Same conversion as for appointment rules, applied to each cached appointment's raw start and
    /// end columns.
    /// </summary>
    private void FixAppointmentsWrongFormat(ref int fixedAppointmentsWrongFormat)
    {
        fixedAppointmentsWrongFormat = 0;
        foreach (var appointment in _appointments)
        {
            var appointmentFormatFix = _connection.Query<AppointmentFormatFix>("SELECT startTime, endTime FROM Appointment WHERE Appointment.id = ?", appointment.id).FirstOrDefault();
            if (IsTimeSpanAsString(appointmentFormatFix!.startTime) == false)
            {
                appointment.startTime = new TimeSpan(long.Parse(appointmentFormatFix!.startTime));
                appointment.endTime = new TimeSpan(long.Parse(appointmentFormatFix!.endTime));
                UpdateObject(appointment);
                fixedAppointmentsWrongFormat++;
            }
        }
    }

    /// <summary>
    /// Each course in _coursesWithTerms that has no final score criterion gets a new root criterion
    /// using the percent grading system and titled with the localized final score text. The count
    /// passed in is incremented, not reset.
    /// </summary>
    private void FixMissingGradingTrees(ref int missingGradingTreeCount)
    {
        foreach (var course in _coursesWithTerms)
        {
            var result = GetFinalScoreCriteria(course);
            if (result is null)
            {
                var gradingSystemId = GradingSystemEnum.Percent.GetDBId();
                var finalScoreCriteria = _modelFactory.CreateRootGradingCriteria(course.id, gradingSystemId, 1);
                finalScoreCriteria.title = Resources.FinalScore;
                InsertObject(finalScoreCriteria);
                missingGradingTreeCount++;
            }
        }
    }

    /// <summary>
    /// Returns true at the first grading record whose attendance belongs to another membership, or
    /// at the first attendance that shares both appointment and membership with another. None of
    /// the other conditions FixDatabase repairs are checked here. The duplicate scan is quadratic
    /// in the number of attendances.
    /// </summary>
    public bool DBHasErrors()
    {
        foreach (var gradingRecord_ in _gradingRecords.Where((gradingRecord) => gradingRecord.attendanceFK is not null).ToList())
        {
            var attendance = GetAttendance(gradingRecord_.attendanceFK!.Value);
            if (attendance.coursemembershipFK != gradingRecord_.coursemembershipFK)
            {
                return true;
            }
        }
        foreach (var attendance in _attendances)
        {
            if (_attendances.Where((attendance_) => ((attendance_.appointmentFK == attendance.appointmentFK) && (attendance_.coursemembershipFK == attendance.coursemembershipFK))).ToList().Count > 1)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The grading record's membership is taken as correct, and the attendance is moved to it.
    /// </summary>
    private void FixFaultyGradingRecordAttendanceAssociations(ref int fixCount)
    {
        foreach (var gradingRecord_ in _gradingRecords.Where((gradingRecord) => gradingRecord.attendanceFK is not null).ToList())
        {
            var attendance = GetAttendance(gradingRecord_.attendanceFK!.Value);
            if (attendance.coursemembershipFK != gradingRecord_.coursemembershipFK)
            {
                attendance.coursemembershipFK = gradingRecord_.coursemembershipFK;
                UpdateObject(attendance);
                fixCount++;
            }
        }
    }

    /// <summary>
    /// For each group of attendances sharing appointment and membership, deletes the first member
    /// not referenced by any of that membership's grading records. Before deleting, it merges that
    /// member into another member of the group. If every member is referenced, the group is left as
    /// it is. Whenever a sweep removes anything, the method calls itself again and repeats until a
    /// sweep removes nothing, so nesting depth grows with the number of sweeps.
    /// </summary>
    public void FixDuplicateAttendances(ref int pruneCount, ref int mergeCount)
    {
        bool fixedAtLeastOne = false;
        foreach (var attendance in _attendances)
        {
            List<Attendance> sameAttendances = _attendances.Where((attendance_) => ((attendance_.appointmentFK == attendance.appointmentFK) && (attendance_.coursemembershipFK == attendance.coursemembershipFK))).ToList();
            if (sameAttendances.Count > 1)
            {
                // Single throws when the attendance's membership is missing from the cache or
                // appears more than once.
                var courseMembership = _courseMemberships.Single(courseMembership_ => courseMembership_.id == attendance.coursemembershipFK);
                var gradingRecords = GetGradingRecords(courseMembership);

                for (int removeCounter = 0; removeCounter < sameAttendances.Count; removeCounter++)
                {
                    var sameAttendance = sameAttendances[removeCounter];
                    if (gradingRecords.Any(gradingRecord => gradingRecord.attendanceFK == sameAttendance.id) == false)
                    {
                        pruneCount++;
                        fixedAtLeastOne = true;

                        bool merged;
                        // The merge partner is the group's first attendance, or the second one
                        // when the first is the one being deleted; a group holds at least two, so
                        // index 1 exists.
                        var mergedAttendance = AttendanceExtensions.Merge((removeCounter > 0) ? sameAttendances[0] : sameAttendances[1], sameAttendance, out merged);
                        if (merged)
                        {
                            mergeCount++;
                            UpdateObject(mergedAttendance);
                        }
                        DeleteObject(sameAttendance);
                        // After a deletion the sameAttendances list is out of date, so the inner
                        // loop stops and the following sweep picks up anything left.
                        break;
                    }
                }
            }
        }
        if (fixedAtLeastOne)
        {
            FixDuplicateAttendances(ref pruneCount, ref mergeCount);
        }
    }
}
