/*
 * Declares synchronous lookups that build attendance aggregates for a course with a student or
 * appointment, plus lookups for remark-status icons.
 */
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ServiceInterfaces;

public interface IAttendancesDataService
{
    StudentAttendanceSumAggregate GetStudentAttendanceSumAggregate(Course course, StudentCourseAggregate studentCourse);
    StudentLessonsAggregate GetNoteworthyStudentLessonsAggregate(Course course, Student student);
    List<StudentLessonAggregate> GetStudentLessonAggregates(Course course, Appointment appointment);
    string GetRemarkStatusIcon(RemarkStatus remarkStatus);
    /// <summary>
    /// Takes the status id as a string, unlike GetRemarkStatusIcon, which takes the whole
    /// RemarkStatus.
    /// </summary>
    string GetRemarkStatusIconText(string remarkStatusId);
    List<RemarkStatus> GetVisibleRemarkStatuus();
    void InvalidateVisibleRemarkStatuus();
    void Invalidate();
    List<RemarkStatusIcon> GetIcons();
}
