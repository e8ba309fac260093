/*
 * A remark category with a title, icon data, a color and a flag for showing it in attendance.
 */
namespace DrateTo.TeacherStudio.Models;

public class RemarkStatus : Model
{
    #region Public Properties

    [NotNull]
    public string title { get; set; }

    public string icon { get; set; }

    public string customIcon { get; set; }

    [NotNull]
    public bool showInAttendance { get; set; }

    public string color { get; set; }

    public string iconSet { get; set; }
    /// <summary>
    /// Only icon counts, so a record with just customIcon set reports false.
    /// </summary>
    public bool HasIcon => !String.IsNullOrEmpty(icon);

    #endregion Public Properties
}
