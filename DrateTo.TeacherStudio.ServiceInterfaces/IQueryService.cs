/*
 * Looks up a Course by int id, with the same signature as IDataService.GetCourse(int).
 */
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ServiceInterfaces
{
    public interface IQueryService
    {
        Course GetCourse(int id);
    }
}
