/*
 * Init stores a course membership and a criterion; the confirm command looks up their grading
 * record, has the command service calculate that record's grade again and then announces that the
 * criterion changed. Init must run before the command is used.
 */
namespace DrateTo.TeacherStudio.ViewModels;

using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

/// <summary>
/// Drops the overwritten grade of a student for a criterion ("RemoveOverwrittenGradeTemplate"):
/// the grade of the course-membership record is calculated again.
/// </summary>
public class RemoveOverwrittenGradeViewModel : ObservableRecipient
{
    readonly IDataService _dataService;
    readonly ICommandService _commandService;

    CourseMembership _courseMembership;
    GradingCriteria _gradingCriteria;

    public RemoveOverwrittenGradeViewModel(IDataService dataService, ICommandService commandService)
    {
        _dataService = dataService;
        _commandService = commandService;
    }

    public void Init(CourseMembership courseMembership, GradingCriteria gradingCriteria)
    {
        _courseMembership = courseMembership;
        _gradingCriteria = gradingCriteria;
    }

    public GradingCriteria GradingCriteria => _gradingCriteria;

    public CourseMembership CourseMembership => _courseMembership;

    RelayCommand _confirmRemoveOverwrittenGradeCommand;
    /// <summary>
    /// Created on first use and reused for later bindings.
    /// </summary>
    public RelayCommand ConfirmRemoveOverwrittenGradeCommand => _confirmRemoveOverwrittenGradeCommand ??= new RelayCommand(ConfirmRemoveOverwrittenGradeCommandExecute);

    async void ConfirmRemoveOverwrittenGradeCommandExecute()
    {
        // With no grading record for this membership and criterion, nothing is calculated and no
        // message is sent.
        var gradingRecord = _dataService.GetGradingRecord(_gradingCriteria, _courseMembership);
        if (gradingRecord == null)
        {
            return;
        }
        // The message below is sent only after the calculation has finished, so receivers read the
        // new grade.
        await _commandService.CalculateGrade(gradingRecord.id);
        Messenger.Send(new GradingCriteriaChangedMessage(_gradingCriteria));
    }
}
