/*
 * Implements IFolderPickerService by returning an already completed task that holds a null folder.
 */
using DrateTo.ServiceInterfaces;
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.XamarinForms.Services
{
    public class XFFolderPickerService : IFolderPickerService
    {
        public Task<IStorageFolderWrapper> OpenFolder()
        {
            return Task.FromResult<IStorageFolderWrapper>(null);
        }
    }
}
