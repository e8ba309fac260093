/*
 * Save pickers are not offered here; CreateFileSavePicker always throws NotSupportedException.
 */
using System;
using DrateTo.ServiceInterfaces;

namespace DrateTo.iOS.Services
{
    public class FileSavePickerService : IFileSavePickerService
    {
        public IFileSavePicker CreateFileSavePicker()
        {
            throw new NotSupportedException();
        }
    }
}
