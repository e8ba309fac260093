/*
 * Implements IPlatformSpecificService for iOS, where AndroidOpenFile returns an already completed
 * task and does nothing else.
 */
using System.Threading.Tasks;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.iOS.Services;

    public class iOsPlatformSpecificService : IPlatformSpecificService
    {
        public Task AndroidOpenFile()
        {
            return Task.CompletedTask;
        }
    }
