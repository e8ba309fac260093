/*
 * Creates an open-file picker whose filters are set before picking.
 */
namespace DrateTo.ServiceInterfaces
{
    public interface IFileOpenPickerService
    {
        IFileOpenPicker CreateFileOpenPicker();
    }
}
