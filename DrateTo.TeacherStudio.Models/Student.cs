/*
 * Stores a student in the Student table through three layers, each adding columns. The first holds
 * names, address, an id string, picture, a birthday string and a demo flag; the next adds an
 * overall remark; the last adds an integer gender. The first layer also parses the birthday and
 * adds name checks on top of Model.IsValid, and the extensions build full names and initials.
 */
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.Models;

public enum StudentGender
{
    Unknown,
    Male,
    Female
}

[Table("Student")]
public class StudentUntilDataModel6 : Model
{
    #region Public Properties

    [NotNull]
    public string firstName { get; set; }

    [NotNull]
    public string lastName { get; set; }

    public string address { get; set; }

    public string studentId { get; set; }

    public string picture { get; set; }

    public string birthday { get; set; }

    public bool demoData { get; set; }

    #endregion Public Properties

    #region Public Methods

    public DateTime? GetBirthday()
    {
        DateTime parsedBirthDate;
        // TryParse uses the current culture, so the same stored string can parse differently under
        // other settings; unparseable text gives null.
        if (!String.IsNullOrEmpty(birthday) && DateTime.TryParse(birthday, out parsedBirthDate))
        {
            return parsedBirthDate;
        }

        return null;
    }

    public override Tuple<bool, bool> IsValid(out string message)
    {
        var valid = base.IsValid(out message);
        // The name checks run only after the base checks pass; when both names are present, the
        // base result is returned as it was.
        if (valid.Item1 == true)
        {
            // wir konten bis incl 8 nur das casten
            if (String.IsNullOrEmpty(firstName))
            {
                message = Resources.ModelInvalidStudentWithoutFirstName;
                valid = new Tuple<bool, bool>(false, false);
            }
            // This check runs after the firstName check, so if both names are empty the last-name
            // message is the one returned.
            if (String.IsNullOrEmpty(lastName))
            {
                message = Resources.ModelInvalidStudentWithoutLastName;
                valid = new Tuple<bool, bool>(false, false);
            }
        }
        return valid;
    }

    /// <summary>
    /// MemberwiseClone keeps the runtime type, so the cast yields null for an instance that is not
    /// a Student, such as a plain StudentUntilDataModel6.
    /// </summary>
    public Student Clone()
    {
        return MemberwiseClone() as Student;
    }

    public override string ToString()
    {
        return firstName + " " + lastName;
    }

    #endregion Public Methods
}

[Table("Student")]
public class StudentUntilDataModel12 : StudentUntilDataModel6
{
    /// <summary>
    /// This is a overall remark on the student.
    /// </summary>
    public string remark { get; set; }
}

public class Student : StudentUntilDataModel12
{
    public int gender { get; set; }
}

public static class StudentExtensions
{
    #region Public Methods

    /// <summary>
    /// Uses the same format as ToString, and a null name adds nothing, so "ab" with a null last
    /// name gives "ab ".
    /// </summary>
    public static string FullName(this Student student)
    {
        return student.firstName + " " + student.lastName;
    }

    /// <summary>
    /// Takes the first character of each non-empty name and upper-cases the result. Example: "ab"
    /// and "cd" give "AC", a missing last name gives "A", and two empty names give an empty string.
    /// </summary>
    public static string Initials(this Student student)
    {
        string initials = string.Empty;

        if (!string.IsNullOrEmpty(student.firstName) && student.firstName.Length > 0)
        {
            initials += student.firstName.Substring(0, 1);
        }

        if (!string.IsNullOrEmpty(student.lastName) && student.lastName.Length > 0)
        {
            initials += student.lastName.Substring(0, 1);
        }

        return initials.ToUpperInvariant();
    }

    #endregion Public Methods
}
