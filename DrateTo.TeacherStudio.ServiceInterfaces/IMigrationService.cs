/*
 * One awaitable Migrate call that receives the grading-criteria and course lists named in its
 * parameters.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ServiceInterfaces
{
    public interface IMigrationService
    {
        Task Migrate(List<GradingCriteria> gradingCriteriasUntilDataModel18,
            List<Course> coursesUntilDataModel18);
    }
}
