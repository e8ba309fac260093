/*
 * Declares starting a background operation from an asynchronous delegate, returning a Task.
 */
using System;
using System.Threading.Tasks;

namespace TeacherStudio.ServiceInterfaces;

public interface IBackgroundService
{
    Task StartBackgroundOperation(Func<Task> func);
}
