/*
 * Lets the user pick a new parent category for a grading criterion and stores that choice. Init
 * resets the cached state. PossibleParents loads the candidates on first read and also preselects
 * the current parent. MoveCommand sends the move to the command service, updates the criterion's
 * parent key and announces a GradingCriteriaChangedMessage.
 */
namespace DrateTo.TeacherStudio.ViewModels;

using System.Collections.Generic;
using System.Linq;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

/// <summary>
/// Moves a criterion below another category of its course: the possible parents come from the
/// data service, MoveCommand stores the chosen one.
/// </summary>
public class ChooseGradingCategoryViewModel : ObservableRecipient
{
    readonly IDataService _dataService;
    readonly ICommandService _commandService;

    /// <summary>
    /// Set only by Init; the loaders and MoveCommand read it.
    /// </summary>
    GradingCriteria _gradingCriteria;
    List<GradingCriteria> _possibleParents;
    GradingCriteria _selectedParent;

    public ChooseGradingCategoryViewModel(IDataService dataService, ICommandService commandService)
    {
        _dataService = dataService;
        _commandService = commandService;
    }

    public void Init(GradingCriteria gradingCriteria)
    {
        _gradingCriteria = gradingCriteria;
        _possibleParents = null;
        _selectedParent = null;
    }

    public GradingCriteria GradingCriteria => _gradingCriteria;

    /// <summary>
    /// PossibleParents has to be read before SelectedParent is meaningful, since only the load sets
    /// the preselection.
    /// </summary>
    public List<GradingCriteria> PossibleParents => _possibleParents ??= LoadPossibleParents();

    List<GradingCriteria> LoadPossibleParents()
    {
        // A criterion without a course key asks for course 0, through GetValueOrDefault.
        var course = _dataService.GetCourse(_gradingCriteria.courseFK.GetValueOrDefault());
        var parents = _dataService.GetPossibleParents(course, _gradingCriteria).ToList();
        // Null when the criterion has no parent or when its parent is not among the candidates.
        _selectedParent = parents.FirstOrDefault(parent => parent.id == _gradingCriteria.gradingcriteriaFK);
        return parents;
    }

    public GradingCriteria SelectedParent
    {
        get => _selectedParent;
        set => SetProperty(ref _selectedParent, value);
    }

    RelayCommand _moveCommand;
    public RelayCommand MoveCommand => _moveCommand ??= new RelayCommand(MoveCommandExecute);

    async void MoveCommandExecute()
    {
        // Nothing happens without a choice or when the choice is already the current parent, so no
        // redundant call or message goes out.
        if (_selectedParent == null || _selectedParent.id == _gradingCriteria.gradingcriteriaFK)
        {
            return;
        }
        await _commandService.MoveGradingCategory(_gradingCriteria.id, _selectedParent.id);
        // The local model is updated only after the stored move completes, so it is left unchanged
        // when MoveGradingCategory throws.
        _gradingCriteria.gradingcriteriaFK = _selectedParent.id;
        Messenger.Send(new GradingCriteriaChangedMessage(_gradingCriteria));
    }
}
