/*
 * Recreates each older-format course through the command service, one at a time in list order,
 * with the same title, colour and grading system. The grading system comes from the single
 * criterion in the old list whose courseFK matches the course, and Single throws if there is none
 * or more than one.
 */
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;

namespace DrateTo.TeacherStudio.Services;

public class MigrationService : IMigrationService
{
    private readonly ICommandService _commandService;

    public MigrationService(ICommandService commandService)
    {
        _commandService = commandService;
    }

    public async Task Migrate(List<GradingCriteria> gradingCriteriasUntilDataModel18, List<Course> coursesUntilDataModel18)
    {
        foreach (var course in coursesUntilDataModel18)
        {
            var gradingSystem = gradingCriteriasUntilDataModel18
                .Single(criteria => criteria.courseFK == course.id).gradingsystemFK
                .GetGradingSystem();

            await _commandService.AddCourse(course.title, course.courseColor, gradingSystem);
        }
    }
}
