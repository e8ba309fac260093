/*
 * Returns grading aggregates per course, per student and per lesson, and updates one node's
 * record. Invalidate takes no input and returns nothing, so it can only act on state the
 * implementation holds.
 */
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ServiceInterfaces
{
    public interface IGradingDataService
    {
        CourseGradingTreeAggregate GetCourseGradingTree(Course course);
        StudentGradingTreeAggregate GetStudentGradingTree(Course course, Student student);
        GradingCriteriaRecordAggregate UdateGradingNodeGradingRecord(Course course, Student student,
            GradingCriteriaRecordAggregate gradingNode);

        LessonGradesAggregate GetGradesInLesson(Course course, Appointment appointment);

        void Invalidate();
    }
}
