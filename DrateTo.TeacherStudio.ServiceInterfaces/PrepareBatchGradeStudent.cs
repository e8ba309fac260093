using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ServiceInterfaces;

/// <summary>
/// One student made ready for batch grading: the attendance and lesson the grade belongs to, and
/// the student's grading record and course membership.
/// </summary>
public class PrepareBatchGradeStudent
{
    public PrepareBatchGradeStudent(Student student, Attendance attendance, Appointment appointment, GradingCriteria gradingCriteria, GradingRecord? gradingRecord, CourseMembership? courseMembership)
    {
        Student = student;
        Attendance = attendance;
        Appointment = appointment;
        GradingCriteria = gradingCriteria;
        GradingRecord = gradingRecord;
        CourseMembership = courseMembership;
    }

    public Student Student { get; }
    public Attendance Attendance { get; }
    public Appointment Appointment { get; }
    public GradingCriteria GradingCriteria { get; }
    public GradingRecord? GradingRecord { get; }
    public CourseMembership? CourseMembership { get; }
}
