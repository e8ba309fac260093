/*
 * Builds a per-student aggregate that pairs a student with that student's course tree from the
 * course data service, and caches it by student id. GetAllStudents sends every loaded student
 * through the same cache, so later calls reuse stored aggregates until Invalidate clears them.
 */
using System.Collections.Generic;

using DrateTo.Common;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.Services;

public class CourseMembershipDataService : ICourseMembershipDataService
{
    private readonly IDataService _dataService;
    private readonly ICourseDataService _courseDataService;
    /// <summary>
    /// Keyed by student id; an entry stays in use until Invalidate, even if the student's courses
    /// change.
    /// </summary>
    private Dictionary<int, StudentCourseAggregate> _cachedStudentCourseAggregates = [];

    public CourseMembershipDataService(IDataService dataService, ICourseDataService courseDataService)
    {
        _dataService = dataService;
        _courseDataService = courseDataService;
    }

    public void Invalidate()
    {
        _cachedStudentCourseAggregates.Clear();
    }

    /// <summary>
    /// Gets the aggregate that holds the given student and the course tree of the student
    /// </summary>
    public StudentCourseAggregate GetStudentCourse(Student student)
    {
        // Has this aggregate been already created for the student?
        if (_cachedStudentCourseAggregates.TryGetValue(student.id, out var value))
        {
            return value;
        }

        var studentCourseAggregate = new StudentCourseAggregate()
        {
            Student = student,
            JoinedCourses = _courseDataService.GetCourseTree(student)
        };

        // The lookup above missed, so this id is not yet a key and Add does not throw.
        _cachedStudentCourseAggregates.Add(student.id, studentCourseAggregate);
        return studentCourseAggregate;
    }

    public List<StudentCourseAggregate> GetAllStudents()
    {
        List<StudentCourseAggregate> students = [];

        var allStudents = _dataService.GetStudents("");
        foreach (var student in allStudents)
        {
            // Students already in the cache come back as their stored aggregate instead of being
            // rebuilt.
            var studentCourseTree = GetStudentCourse(student);

            students.Add(studentCourseTree);
        }

        return students;
    }
}
