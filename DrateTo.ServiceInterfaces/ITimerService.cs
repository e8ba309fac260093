/*
 * Factory for dispatcher timers, so shared code gets timers from the platform.
 */
namespace DrateTo.ServiceInterfaces
{
    public interface ITimerService
    {
        IDispatcherTimer CreateDispatcherTimer();
    }
}
