/*
 * Maps a CommandEvent to an Event. IsEvent follows the Try pattern, returning a bool and the
 * CommandEvent through an out parameter.
 */
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ServiceInterfaces
{
    public interface IEventCreatorService
    {
        Event CreateEvent(CommandEvent commandEvent);
        bool IsEvent(Event @event, out CommandEvent content);
    }
}
