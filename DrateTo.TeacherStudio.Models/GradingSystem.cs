/*
 * A stored grading system identified by a string primary key, since it does not derive from Model.
 */
using DrateTo.TeacherStudio.Localization;
using Resources = DrateTo.TeacherStudio.Localization.Resources;

namespace DrateTo.TeacherStudio.Models;

public class GradingSystem
{
    #region Constructors

    public GradingSystem()
    {
    }

    #endregion Constructors

    #region Properties

    [PrimaryKey]
    public string gradingSystem
    {
        get; set;
    }

    #endregion Properties
}
