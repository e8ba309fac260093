/*
 * Declares an empty event type with no members or state.
 */
namespace DrateTo.TeacherStudio.ServiceInterfaces
{
    public class CommandEvent
    {
    }
}
