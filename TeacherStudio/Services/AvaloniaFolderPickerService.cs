/*
 * Opens the platform folder picker through the storage provider of the assigned TopLevel, which
 * must be set first, allows a single folder, and returns it wrapped in an
 * AvaloniaStorageFolderWrapper, or null when nothing was chosen.
 */
using Avalonia.Controls;
using Avalonia.Platform.Storage;
using System.Linq;
using DrateTo.TeacherStudio.Services;

namespace TeacherStudio.Services;

public class AvaloniaFolderPickerService : DrateTo.ServiceInterfaces.IFolderPickerService
{
    public TopLevel TopLevel { get; set; }
    
    public async Task<DrateTo.ServiceInterfaces.IStorageFolderWrapper> OpenFolder()
    {
        var options = new FolderPickerOpenOptions { AllowMultiple = false };
        var folders = await TopLevel.StorageProvider.OpenFolderPickerAsync(options);
        var folder = folders.SingleOrDefault();
        
        if (folder != null)
        {
           return new AvaloniaStorageFolderWrapper(folder);
        }
        
        return null;
    }
}
