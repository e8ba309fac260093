/*
 * A stored repetition type keyed by its own string, without Model's integer id.
 */
namespace DrateTo.TeacherStudio.Models;

public class RepetitionType
{
    #region Public Constructors

    public RepetitionType()
    {
    }

    #endregion Public Constructors

    #region Public Properties

    [PrimaryKey]
    public string type
    {
        get; set;
    }

    #endregion Public Properties
}
