/*
 * Copies and merges Attendance records. Merge starts from a full copy of the base record made by
 * Assign, then folds in the other record one field at a time. It reports through changesMerged
 * whether any field differed, even when the base value wins.
 */
using DrateTo.Common;
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.Models;

public static class AttendanceExtensions
{
    /// <summary>
    /// Copies id as well, so the target takes on the source's identity, not only its content.
    /// </summary>
    public static void Assign(this Attendance baseAttendance, Attendance attendance)
    {
        baseAttendance.appointmentFK = attendance.appointmentFK;
        baseAttendance.attendancestatusFK = attendance.attendancestatusFK;
        baseAttendance.coursemembershipFK = attendance.coursemembershipFK;

        baseAttendance.homeworkMissing = attendance.homeworkMissing;
        baseAttendance.id = attendance.id;
        baseAttendance.materialsMissing = attendance.materialsMissing;
        baseAttendance.minutesLate = attendance.minutesLate;
        baseAttendance.remark = attendance.remark;
    }

    public static Attendance Merge(this Attendance baseAttendance, Attendance attendance, out bool changesMerged)
    {
        // Building a fresh object leaves both inputs unchanged; the result carries the base
        // record's id.
        var mergedAttendance = new Attendance();
        mergedAttendance.Assign(baseAttendance);
        changesMerged = false;

        //   attendancestatusFk  => nur Lokal "present" zu neuerem "xy" mergen
        if (mergedAttendance.attendancestatusFK.GetAttendanceStatus() == AttendanceStatusEnum.Present
            &&
            attendance.attendancestatusFK.GetAttendanceStatus() != AttendanceStatusEnum.Present)
        {
            // GetAttendanceStatus maps null or unknown strings to Present, so a base with an
            // unrecognised status is overwritten too. A base that is not Present is never
            // replaced.
            mergedAttendance.attendancestatusFK = attendance.attendancestatusFK;
            changesMerged = true;
        }

        //   homeworkMissing => nicht leere Attendance mergen
        if (mergedAttendance.homeworkMissing != attendance.homeworkMissing)
        {
            // Differing flags always resolve to true, so a missing-homework mark on either side
            // survives the merge.
            mergedAttendance.homeworkMissing = true;
            changesMerged = true;
        }

        //   materialsMissing => nicht leere Attendance mergen
        if (mergedAttendance.materialsMissing != attendance.materialsMissing)
        {
            mergedAttendance.materialsMissing = true;
            changesMerged = true;
        }

        //   minutesLate => groesseren Wert mergen
        if (mergedAttendance.minutesLate != attendance.minutesLate)
        {
            // Example: base 5 and other 10 give 10; base 10 and other 5 keep 10, but changesMerged
            // is still set.
            mergedAttendance.minutesLate = Math.Max(baseAttendance.minutesLate, attendance.minutesLate);
            changesMerged = true;
        }

        //   remark => laengeren Wert mergen
        if (mergedAttendance.remark != attendance.remark)
        {
            mergedAttendance.remark = StringExtensions.LongerString(baseAttendance.remark, attendance.remark);
            changesMerged = true;
        }

        return mergedAttendance;
    }
}
