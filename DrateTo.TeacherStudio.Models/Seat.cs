/*
 * Places a course membership at a column and row, both nullable, so a seat can exist without a
 * position.
 */
namespace DrateTo.TeacherStudio.Models;

public class Seat : Model
{
    #region Public Properties

    [NotNull]
    public int courseMembershipFK { get; set; }

    public int? column { get; set; }

    public int? row { get; set; }

    #endregion Public Properties
}
