/*
 * A plain holder for an encryption flag and a key string; it does not derive from Model.
 */
namespace DrateTo.TeacherStudio.Models;

public class EncryptionState
{
    #region Public Properties

    public bool IsEncrypted
    {
        get; set;
    }

    public string Key
    {
        get; set;
    }

    #endregion Public Properties
}
