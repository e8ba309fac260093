/*
 * Defines a result type for moving lessons, a stored Event record whose six fields are all
 * required, and an exception that carries a validation message.
 */
namespace DrateTo.TeacherStudio.Models;

public class MoveLessonsResult
{
    /// <summary>
    /// exception defaults to null, so a result can carry only a state.
    /// </summary>
    public MoveLessonsResult(MoveLessonsState state, Exception exception = null)
    {
        State = state;
        Exception = exception;
    }

    public MoveLessonsState State
    {
        get; set;
    }

    public Exception Exception
    {
        get; set;
    }
}

[Table("Event")]
public class Event : Model
{
    #region Constructor

    public Event()
    { }

    #endregion Constructor

    #region Public Methods

    [NotNull]
    public string guid { get; set; }

    [NotNull]
    public string type { get; set; }

    [NotNull]
    public string content { get; set; }

    [NotNull]
    public DateTime createdAt { get; set; }

    [NotNull]
    public string hash { get; set; }

    [NotNull]
    public string parentHash { get; set; }

    public override string ToString()
    {
        // GetType() prints the runtime type's full name, so type "x" and content "y" give "Event:
        // DrateTo.TeacherStudio.Models.Event x y".
        return $"Event: {GetType()} {type} {content}";
    }

    #endregion Public Methods
}

public class ModelValidationException : Exception
{
    #region Public Constructors

    public ModelValidationException(string message) : base(message)
    { }

    #endregion Public Constructors
}
