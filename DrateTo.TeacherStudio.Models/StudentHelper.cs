/*
 * Orders students by a chain of tests: optionally gender, then whether a student ID is set, then
 * either ID or name first with the other as a tiebreak. StudentComparer just stores the three
 * settings and forwards each call to StudentHelper.Compare, which GetSortedStudents hands to
 * OrderBy. Names go through CompareByName and one shared culture-aware, case-insensitive comparer.
 */
using System.Collections;

namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// Stores the settings so that LINQ ordering can reach StudentHelper.Compare through IComparer.
/// </summary>
public class StudentComparer : IComparer<Student>
{
    private bool _sortByFirstName;
    private bool _sortByIdFirst;
    private GenderSortingStrategy _genderSortingStrategy;

    public StudentComparer(bool sortByFirstName, bool sortByIdFirst, GenderSortingStrategy genderSortingStrategy)
    {
        _sortByFirstName = sortByFirstName;
        _sortByIdFirst = sortByIdFirst;
        _genderSortingStrategy = genderSortingStrategy;
    }

    public int Compare(Student? x, Student? y)
    {
        return StudentHelper.Compare(x, y, _sortByFirstName, _sortByIdFirst, _genderSortingStrategy);
    }
}

public static class StudentHelper
{
    private static StringComparer _stringComparer;

    /// <summary>
    /// Created once, when the class is first used, and shared by all name comparisons.
    /// </summary>
    static StudentHelper()
    {
        _stringComparer = StringComparer.CurrentCultureIgnoreCase;
    }

    public static IEnumerable<Student> GetSortedStudents(IEnumerable<Student> students, bool sortByFirstName, bool sortByIdFirst, GenderSortingStrategy genderSortingStrategy)
    {
        // OrderBy is stable and deferred: students that compare equal keep their input order, and
        // sorting runs only when the result is enumerated.
        return students.OrderBy(s => s, new StudentComparer(sortByFirstName, sortByIdFirst, genderSortingStrategy));
    }

    public static int Compare(Student x, Student y, bool sortByFirstName, bool sortByIdFirst, GenderSortingStrategy genderSortingStrategy)
    {
        var xIdSet = !string.IsNullOrEmpty(x.studentId);
        var yIdSet = !string.IsNullOrEmpty(y.studentId);
                 

        // Under either strategy, a student with a defined gender precedes one without, before IDs
        // or names are considered.
        if( genderSortingStrategy != GenderSortingStrategy.Ignore)
        {
            var xHasGender = x.gender != (int)Gender.Undefined;
            var yHasGender = y.gender != (int)Gender.Undefined;

            if(xHasGender && !yHasGender)
            {
                return -1;
            }
            if(!xHasGender && yHasGender)
            {
                return 1;
            }

            if(xHasGender && yHasGender)
            {
                int result;
                // FemaleFirst sorts the stored ints ascending, so Female 1 comes before Male 2.
                // MaleFirst swaps the operands, and equal genders fall through to the next test.
                switch (genderSortingStrategy)
                {
                    case GenderSortingStrategy.FemaleFirst:
                        result = x.gender.CompareTo(y.gender);
                        break;
                    case GenderSortingStrategy.MaleFirst:
                        result = y.gender.CompareTo(x.gender);
                        break;
                    default:
                        result = 0;
                        break;
                }
                if (result != 0) return result;
            }
        }

        // In both modes a student with an ID precedes one without; an ID counts as set when it is
        // non-null and non-empty.
        if (xIdSet && !yIdSet) return -1;
        if (!xIdSet && yIdSet) return 1;

        if (sortByIdFirst)
        {
            if (xIdSet && yIdSet)
            {
                // This is a text comparison, not a numeric one: "10" sorts before "9" because '1'
                // is compared with '9'. Equal IDs fall back to names.
                var idCompare = x.studentId.CompareTo(y.studentId);
                if (idCompare != 0) return idCompare;
            }

            return CompareByName(x, y, sortByFirstName);
        }

        // Name-first mode: IDs only break ties between names that compare equal.
        var compare = CompareByName(x, y, sortByFirstName);

        if (compare != 0) return compare;

        // Namensgleichheit -> letzter Versuch.
        if (xIdSet && yIdSet) return x.studentId.CompareTo(y.studentId);

        return 0;
    }

    /// <summary>
    /// When one name contains the other, the shorter one is padded with spaces to the longer length
    /// before the second name is appended. Example: unpadded, "Ann"+"Zimmer" vs "Anna"+"Meier"
    /// compares 'Z' with 'a'; padded, "Ann " puts a space at that spot, so the first names decide.
    /// Contains is ordinal and case-sensitive, so "ann" and "Anna" skip the padding.
    /// </summary>
    private static int CompareByName(Student x, Student y, bool sortByFirstName)
    {
        if (sortByFirstName)
        {
            if (x.firstName.Contains(y.firstName))
            {
                var xText = x.firstName;
                var yText = y.firstName;
                var paddingLength = x.firstName.Length - y.firstName.Length;
                for (int i = 0; i < paddingLength; i++)
                {
                    yText += " ";
                }

                return _stringComparer.Compare(xText + x.lastName, yText + y.lastName);
            }
            // Mirror case. It also catches an empty first name in x, since any string contains the
            // empty string.
            if (y.firstName.Contains(x.firstName))
            {
                var xText = x.firstName;
                var yText = y.firstName;
                var paddingLength = y.firstName.Length - x.firstName.Length;
                for (var i = 0; i < paddingLength; i++)
                {
                    xText += " ";
                }

                return _stringComparer.Compare(xText + x.lastName, yText + y.lastName);
            }

            return _stringComparer.Compare(x.firstName + x.lastName, y.firstName + y.lastName);
        }
        else
        {
            // Same padding rule, with the last name as the primary key and the first name
            // appended.
            if (x.lastName.Contains(y.lastName))
            {
                var xText = x.lastName;
                var yText = y.lastName;
                var paddingLength = x.lastName.Length - y.lastName.Length;
                for (var i = 0; i < paddingLength; i++)
                {
                    yText += " ";
                }

                return _stringComparer.Compare(xText + x.firstName, yText + y.firstName);
            }

            if (y.lastName.Contains(x.lastName))
            {
                var xText = x.lastName;
                var yText = y.lastName;
                var paddingLength = y.lastName.Length - x.lastName.Length;
                for (var i = 0; i < paddingLength; i++)
                {
                    xText += " ";
                }

                return _stringComparer.Compare(xText + x.firstName, yText + y.firstName);
            }

            return _stringComparer.Compare(x.lastName + x.firstName, y.lastName + y.firstName);
        }
    }
}
