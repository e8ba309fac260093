/*
 * Wraps a GradeViewModel built by the factory for one student and criterion, and passes its
 * remarks, overwrite grade picker and confirm command through to the dialog. Init must run before
 * any of these is read, since they all read through _grade.
 */
namespace DrateTo.TeacherStudio.ViewModels;

using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

/// <summary>
/// Overwrites a student's calculated grade of a criterion ("OverwriteGradeTemplate"); the work is
/// done by the student's GradeViewModel.
/// </summary>
public class OverwriteGradeViewModel : ObservableObject
{
    readonly IDataService _dataService;
    readonly IRequestScopeFactory _requestScopeFactory;

    GradingRecord _gradingRecord;
    GradeViewModel _grade;

    public OverwriteGradeViewModel(IDataService dataService, IRequestScopeFactory requestScopeFactory)
    {
        _dataService = dataService;
        _requestScopeFactory = requestScopeFactory;
    }

    public void Init(GradingCriteria gradingCriteria, GradingRecord gradingRecord, CourseMembership courseMembership, Course course)
    {
        _gradingRecord = gradingRecord;
        // Each Init builds a new GradeViewModel, and the student is looked up from the course
        // membership through the data service.
        _grade = _requestScopeFactory.CreateGrade(course, _dataService.GetStudent(courseMembership), gradingCriteria);
    }

    public GradingRecord GradingRecord => _gradingRecord;

    public GradeViewModel Grade => _grade;

    public string Remarks => _grade.Remarks;

    public ChooseGradeViewModel ChooseOverwriteGrade => _grade.ChooseOverwriteGrade;

    public RelayCommand ConfirmOverwriteGradeCommand => _grade.ConfirmOverwriteGradeCommand;
}
