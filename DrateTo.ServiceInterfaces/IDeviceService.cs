namespace DrateTo.ServiceInterfaces
{
    public interface IDeviceService
    {
        /// <summary>
        /// An id that stays the same for this machine; licences are bound to it.
        /// </summary>
        string GetMachineId();
    }
}
