/*
 * Creates a save-file picker whose choices are set before picking.
 */
namespace DrateTo.ServiceInterfaces
{
    public interface IFileSavePickerService
    {
        IFileSavePicker CreateFileSavePicker();
    }
}
