/*
 * Specializes the editable grading node for the final score, where the only stored change is the
 * course's grading system. Init reads the current system from the criterion, and the dialog picks
 * one from GradingSystems. ConfirmChangesCommandExecute then compares, asks, stores the choice for
 * the course, updates the local criterion and broadcasts GradingCriteriaChangedMessage.
 */
namespace DrateTo.TeacherStudio.ViewModels;

using System.Collections.Generic;
using System.Linq;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using CommunityToolkit.Mvvm.Messaging;

/// <summary>
/// The root of the grading tree (the final score); only its grading system can be changed
/// (EditFinalScoreControl). Confirming asks first, since a new system deletes every grade, and
/// then stores the system for the whole course.
/// </summary>
public class EditFinalScoreViewModel : EditGradingCategoryViewModel
{
    List<GradingSystemEnum> _gradingSystems;
    GradingSystemEnum _selectedGradingSystem;

    public EditFinalScoreViewModel(
        IDataService dataService,
        ITeacherStudioSettingsService settingsService,
        IContentDialogService contentDialogService,
        IRequestScopeFactory requestScopeFactory,
        ICommandService commandService)
        : base(dataService, settingsService, contentDialogService, requestScopeFactory, commandService)
    {
    }

    public override void Init(GradingCriteria gradingCriteria, Course course, GradingTreeViewModel tree, GradingCategoryViewModel parent, Appointment appointment, Student student)
    {
        base.Init(gradingCriteria, course, tree, parent, appointment, student);
        _selectedGradingSystem = gradingCriteria.gradingsystemFK.GetGradingSystem();
    }

    public override bool IsFinalScore => true;

    /// <summary>
    /// Built once from every enum value except Unknown, sorted by display title rather than by enum
    /// order.
    /// </summary>
    public List<GradingSystemEnum> GradingSystems =>
        _gradingSystems ??= EnumExtensions.AsList<GradingSystemEnum>()
            .Where(gradingSystem => gradingSystem != GradingSystemEnum.Unknown)
            .OrderBy(gradingSystem => gradingSystem.GetTitle())
            .ToList();

    public GradingSystemEnum SelectedGradingSystem
    {
        get => _selectedGradingSystem;
        set => SetProperty(ref _selectedGradingSystem, value);
    }

    /// <summary>
    /// Routes the base class's GradingSystem to the dialog's selection, so base code that reads
    /// GradingSystem sees the pending choice.
    /// </summary>
    public override GradingSystemEnum GradingSystem
    {
        get => _selectedGradingSystem;
        set => SelectedGradingSystem = value;
    }

    protected override async void ConfirmChangesCommandExecute()
    {
        // An unchanged selection returns at once, with no dialog and no write.
        if (_selectedGradingSystem == GradingCriteria.gradingsystemFK.GetGradingSystem())
        {
            return;
        }
        if (await ContentDialogService.ShowConfirmationDialog(Resources.EditGradingSystem, Resources.EditGradingSystemConfirmation,
                Resources.Change, Resources.Cancel) != DialogResult.Primary)
        {
            // A declined dialog puts the selection back through the setter, so the bound picker
            // shows the stored system again.
            SelectedGradingSystem = GradingCriteria.gradingsystemFK.GetGradingSystem();
            return;
        }
        await CommandService.ChangeGradingScheme(Course.id, _selectedGradingSystem);
        // Keeps the in-memory criterion in step with the store, so the next comparison above
        // treats the new system as unchanged.
        GradingCriteria.gradingsystemFK = _selectedGradingSystem.GetDBId();
        Messenger.Send(new GradingCriteriaChangedMessage(GradingCriteria));
    }
}
