/*
 * Answers course lookups by id by passing them straight to the data service.
 */
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.Services;

public class QueryService : IQueryService
{
    private readonly IDataService _dataService;

    public QueryService(IDataService dataService)
    {
        _dataService = dataService;
    }

    public Course GetCourse(int id)
    {
        return _dataService.GetCourse(id);
    }
}
