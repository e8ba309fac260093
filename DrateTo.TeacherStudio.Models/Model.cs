using DrateTo.Common;
using System;
using System.Reflection;

namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// Base class for stored rows. id is the auto-increment primary key shared by every table.
/// </summary>
public class Model
{
    #region Public Constructors

    public Model()
    { }

    #endregion Public Constructors

    #region Public Properties

    [PrimaryKey]
    [AutoIncrement]
    public int id { get; set; }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// Item1 means valid. Item2 is set only for the Attendance attendancestatusFK case below.
    /// Properties are checked including inherited ones, and value types are never null, so only
    /// reference and nullable members can fail.
    /// </summary>
    public virtual Tuple<bool, bool> IsValid(out string message)
    {
        // Check that PrimaryKeys that were declared NotNull are set! (-1 == not set yet, >0 == save)
        foreach (var propertyInfo in GetType().GetTypeInfo().GetAllProperties())
        {
            if (propertyInfo.GetCustomAttribute<NotNullAttribute>(true) != null)
            {
                if (propertyInfo.GetValue(this) == null)
                {
                    // This exception applies only to Attendance. Any other type with a null
                    // NotNull member fails with a message.
                    if ((propertyInfo.Name == "attendancestatusFK") && (this is Attendance))
                    {
                        // I know that attendancestatusFK != null is wrong, but SQLitePlus.AddToNotionalSchema is buggy.
                        // It treats this attribute not as "NotNull" but instead sets all POCOs in table "Attendance" to an "IsUnchanged = false" state,
                        // to indicate that this attribute should be left unchanged.
                        message = string.Empty;
                        return new Tuple<bool, bool>(false, true); // will cause SQLite to "DbUpdate" all POCOs in Table "Attendance", updating all Attendances
                    }
                    else
                    {
                        message = string.Format(Localization.Resources.ModelInvalidNotNull, GetType().Name, propertyInfo.Name);
                        return new Tuple<bool, bool>(false, false);
                    }
                }
            }
        }

        // A new row's id is 0 before insert, so 0 counts as valid. Only negative ids fail.
        if (id >= 0)
        {
            message = string.Empty;
            return new Tuple<bool, bool>(true, false);
        }
        else
        {
            message = string.Format(Localization.Resources.ModelInvalidNoPrimaryKey, GetType().Name);
            return new Tuple<bool, bool>(false, false);
        }
    }

    #endregion Public Methods
}

public static class ModelExtensions
{
    #region Public Methods

    // See: https://stackoverflow.com/questions/16456926/execute-schemachangeaddtonotionalschema-on-clean-database
    // deswegen ist die reihenfolge im Switch Case an die Reihenfolgen in der Dispatcher Methode angepasst
    // stimmen die reihenfolgen nicht, kommt es beim server i.d.r. zu einem Fehler/Absturz
    public static int GetUpdateOrder(this Model model)
    {
        // server <=> app check: schnittmenge(order-track-put:courseMembership)
        if (model is Holiday)
        {
            return 0;           // M: nein
        }
        if (model is Student)
        {
            return 1;           // M: nur remark
        }
        if (model is Contact)
        {
            return 2;           // M: nein
        }
        if (model is Course)
        {
            return 3;           // M: nein
        }
        if (model is CourseMembership)
        {
            return 4;           // M: JA wichtig (aus: ProtocolSync.DetermineMissingTracks)
        }
        if (model is AppointmentRule)
        {
            return 5;
        }
        if (model is Appointment)
        {
            return 6;
        }
        if (model is Attendance)
        {
            return 7;           // M: ja (an: GroupMember (frueher Attendance): JA WICHTIG (aus: ProtocolMerge.cs:GroupMemberImported
        }
        if (model is GradingCriteria)
        {
            return 8;
        }
        if (model is GradingRecord)
        {
            return 9;
        }
        if (model is RemarkStatus)
        {
            return 10;
        }
        if (model is AttendanceRemark)
        {
            return 11;
        }
        // Goes last because GradingCriteria references it through gradingKeyFk.
        if (model is GradingKey)        // spaeter weil gradingcriteria einen fk hat
        {
            return 12;
        }

        return 0;
    }

    #endregion Public Methods
}
