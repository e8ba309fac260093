/*
 * Holds a student, a birthday date and that birthday's BirthdayType value.
 */
namespace DrateTo.TeacherStudio.Models;

public class StudentBirthdayAggregate
{
    public Student Student { get; set; }

    public DateTime Birthday { get; set; }

    public BirthdayType Type { get; set; }
}
