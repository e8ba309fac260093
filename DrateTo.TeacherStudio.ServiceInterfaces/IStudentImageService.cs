/*
 * Supplies student images as object, which callers must cast, and gets new photos by capture or by
 * choice. Both of those return a named tuple holding a CanChangeImage flag and a filename.
 */
using DrateTo.TeacherStudio.Models;

using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.ServiceInterfaces
{
    public interface IStudentImageService
    {
        Task<object> GetImageSource(Student student);

        Task<(bool CanChangeImage, string filename)> CapturePhoto();
        Task<(bool CanChangeImage, string filename)> ChoosePhoto(bool tryCrop);
    }
}
