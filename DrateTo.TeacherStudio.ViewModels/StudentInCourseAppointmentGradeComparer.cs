/*
 * Orders grade rows by their student alone, handing both students and the three sort settings
 * fixed at construction to StudentHelper.Compare, so a row's grade or appointment never affects
 * its position.
 */
using DrateTo.TeacherStudio.Models;

using System.Collections.Generic;

namespace DrateTo.TeacherStudio.ViewModels;

public class StudentInCourseAppointmentGradeComparer : IComparer<StudentInCourseAppointmentGradeViewModel>
{
    private bool _sortByFirstName;
    private bool _sortByIdFirst;
    private GenderSortingStrategy _genderSortingStrategy;

    public StudentInCourseAppointmentGradeComparer(
        bool sortByFirstName, bool sortByIdFirst, GenderSortingStrategy genderSortingStrategy)
    {
        _sortByFirstName = sortByFirstName;
        _sortByIdFirst = sortByIdFirst;
        _genderSortingStrategy = genderSortingStrategy;
    }

    public int Compare(StudentInCourseAppointmentGradeViewModel x, StudentInCourseAppointmentGradeViewModel y)
    {
        // Reads x.Student and y.Student directly, so both rows must be non-null.
        return StudentHelper.Compare(x.Student, y.Student, _sortByFirstName, _sortByIdFirst, _genderSortingStrategy);
    }
}
