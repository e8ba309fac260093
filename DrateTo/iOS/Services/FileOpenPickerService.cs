/*
 * Reports that file open pickers are unavailable on iOS: creating one always throws
 * NotSupportedException.
 */
using System;
using DrateTo.ServiceInterfaces;


namespace DrateTo.iOS.Services
{
    public class FileOpenPickerService : IFileOpenPickerService
    {
        public IFileOpenPicker CreateFileOpenPicker()
        {
            throw new NotSupportedException("File pickers are not supported by iOS");
        }
    }

}
