/*
 * A contact entry for a student with a name, content and a required type string.
 */
namespace DrateTo.TeacherStudio.Models;

public class Contact : Model
{
    #region Public Properties

    [NotNull]
    public int studentFK { get; set; }

    public string contactName { get; set; }

    public string contactContent { get; set; }

    [NotNull]
    public string contactType { get; set; }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// MemberwiseClone makes a shallow copy, so the copy keeps the same id and shares the same
    /// string instances.
    /// </summary>
    public Contact Clone()
    {
        return MemberwiseClone() as Contact;
    }

    #endregion Public Methods
}
