/*
 * Declares student-course aggregate lookups for one student or for all, plus an Invalidate call.
 */
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ServiceInterfaces;

public interface ICourseMembershipDataService
{
    StudentCourseAggregate GetStudentCourse(Student student);
    List<StudentCourseAggregate> GetAllStudents();
    void Invalidate();
}
