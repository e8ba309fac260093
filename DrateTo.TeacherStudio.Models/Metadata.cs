/*
 * A record with a required title and optional content text.
 */
namespace DrateTo.TeacherStudio.Models;

public class Metadata : Model
{
    #region Public Properties

    [NotNull]
    public string title { get; set; }

    public string content { get; set; }

    #endregion Public Properties
}
