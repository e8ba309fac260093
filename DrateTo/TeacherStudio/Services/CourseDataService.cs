using System;
using System.Collections.Generic;
using System.Linq;

using DrateTo.Common;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.Services;

/// <summary>
/// Caches one shared course tree and one tree per student id; both stay until Invalidate is called,
/// so data changes are not seen before then.
/// </summary>
public class CourseDataService : ICourseDataService
{
    private CourseTreeAggregate _courseTreeAggregate;
    private readonly IDataService _dataService;
    private Dictionary<int, CourseTreeAggregate> _cachedStudentCourseTreeAggregates = [];

    public CourseDataService(IDataService dataService)
    {
        _dataService = dataService;
    }

    public void Invalidate()
    {
        // Clearing both caches together keeps per-student trees from being rebuilt out of a stale
        // shared tree.
        _courseTreeAggregate = null;
        _cachedStudentCourseTreeAggregates.Clear();
    }

    /// <summary>
    /// Gets the course tree aggregate that holds the running courses and terms for the given student
    /// </summary>
    public CourseTreeAggregate GetCourseTree(Student student)
    {
        // Has this tree been already created for the student?
        if (_cachedStudentCourseTreeAggregates.TryGetValue(student.id, out var value))
        {
            return value;
        }

        // Load all running courses
        IList<Course> courses = _dataService.GetCourses(student, true, true);

        // The shared tree is built once and reused, so every student's tree reads the same running
        // courses and terms.
        var courseTreeForAll = GetCourseTree();
        var courseTreeForStudent = new CourseTreeAggregate();

        var runningCoursesIDs = courses.Select(course => course.id).ToArray();
        var activeCourses = courseTreeForAll.GetRunningMemberCourses(runningCoursesIDs);

        // Memberships are loaded once per student and searched per course, rather than queried for
        // each course.
        var courseMemberships = _dataService.GetCourseMemberships(student);

        foreach (var activeCourse in activeCourses)
        {
            // Find if student is a member in this course
            var courseMembership = courseMemberships.FirstOrDefault(courseMembership => courseMembership.courseFK == activeCourse.RunningCourse.id && courseMembership.studentFK == student.id);

            // Construct the aggregate that lists the course children terms and some metadata
            var courseAggregate = new CourseAggregate
            {
                RunningCourse = activeCourse.RunningCourse,
                Terms = courseTreeForAll.GetTerms(activeCourse.RunningCourse.id, runningCoursesIDs),
                TermTitle = GetTermTitle(activeCourse.RunningCourse),
                IsMemberOfRunningCourse = courseMembership != null
            };

            // Each entry is a new aggregate, so per-student membership flags never land in the
            // shared tree.
            courseTreeForStudent.RunningCourses.Add(courseAggregate);
        }

        // Cache 
        _cachedStudentCourseTreeAggregates.Add(student.id, courseTreeForStudent);

        return courseTreeForStudent;
    }

    /// <summary>
    /// Gets a display title to use for a course term
    /// </summary>
    public string GetTermTitle(Course course)
    {
        // The last term always gets the localized "current" title, whatever its dates.
        if (_dataService.IsLastTerm(course))
        {
            return Resources.CourseTermCurrent;
        }
        else
        {
            // With neither date set the title stays empty; with only one date there is no
            // separator.
            var termTitle = string.Empty;

            _dataService.GetPeriod(course, out DateTime? startDate, out DateTime? endDate);
            if (startDate.HasValue)
            {
                termTitle = startDate.Value.ToDayStringLong(false);
            }
            if (endDate.HasValue)
            {
                if (!string.IsNullOrEmpty(termTitle))
                {
                    // The separator goes in only when a start date came first, e.g. "start - end"
                    // but just "end" alone.
                    termTitle += " - ";
                }
                termTitle += endDate.Value.ToDayStringLong(false);
            }

            return termTitle;
        }
    }

    public CourseTreeAggregate GetCourseTree()
    {
        if (_courseTreeAggregate != null)
        {
            return _courseTreeAggregate;
        }

        _courseTreeAggregate = new CourseTreeAggregate();

        // The argument meanings are not visible here; the result is treated as the running courses
        // for everyone.
        var runningCourses = _dataService.GetCourses(false, true);
        foreach (var course in runningCourses)
        {
            // The list is changed in place below, so it must be one the caller may modify.
            IList<Course> courseTerms = _dataService.GetTerms(course);

            // Remove the current term from all course terms
            courseTerms.Remove(course);

            // Construct the aggregate that lists the course children terms and some metadata
            var runningCourse = new CourseAggregate
            {
                RunningCourse = course,
                Terms = new List<CourseAggregate>(courseTerms.Select(term =>
                {
                    // Term entries carry no Terms or membership flag; only running courses hold
                    // children.
                    return new CourseAggregate()
                    {
                        RunningCourse = term,
                        TermTitle = GetTermTitle(term)
                    };
                })),
                TermTitle = GetTermTitle(course)
            };

            _courseTreeAggregate.RunningCourses.Add(runningCourse);
        }

        return _courseTreeAggregate;
    }
}
