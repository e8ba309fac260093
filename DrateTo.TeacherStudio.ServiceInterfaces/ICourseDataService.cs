/*
 * Declares course-tree lookups, for all courses or for one student, plus a term-title lookup and
 * an Invalidate call.
 */
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ServiceInterfaces;

public interface ICourseDataService
{
    CourseTreeAggregate GetCourseTree();
    CourseTreeAggregate GetCourseTree(Student student);
    string GetTermTitle(Course course);
    void Invalidate();
}
