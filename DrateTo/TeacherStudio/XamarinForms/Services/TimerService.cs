/*
 * Implements ITimerService by returning null from CreateDispatcherTimer instead of a timer.
 */
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.XamarinForms.Services
{
    public class TimerService : ITimerService
    {
        public IDispatcherTimer CreateDispatcherTimer()
        {
            return null;
        }
    }
}
