/*
 * Lists a course's grading keys as view models and opens a dialog for adding one. Init stores the
 * course and loads the keys; HasGradingKeys reads the loaded list, so it needs Init first.
 * Reloading rebuilds the whole collection and raises the dependent flag.
 */
namespace DrateTo.TeacherStudio.ViewModels;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using CommunityToolkit.Mvvm.ComponentModel;
#pragma warning disable IDE0065
using CommunityToolkit.Mvvm.Input;
#pragma warning restore IDE0065

public class GradingKeysViewModel : ObservableObject
{
    readonly IDataService _dataService;
    readonly IRequestScopeFactory _requestScopeFactory;
    readonly IContentDialogService _contentDialogService;

    Course _course;
    List<GradingKey> _gradingKeys;
    ObservableCollection<GradingKeyViewModel> _allGradingKeys;
    RelayCommand _addGradingKeyCommand;

    #region Constructors
    public GradingKeysViewModel(
        IDataService dataService,
        IRequestScopeFactory requestScopeFactory,
        IContentDialogService contentDialogService)
    {
        _dataService = dataService;
        _requestScopeFactory = requestScopeFactory;
        _contentDialogService = contentDialogService;
    }
    #endregion

    #region Methodes
    public void Init(Course course)
    {
        _course = course;
        UpdateGradingKeys();
    }

    public void UpdateGradingKeys()
    {
        _gradingKeys = _dataService.GetGradingKeys(_course);
        // A new collection is assigned instead of clearing the old one, so the setter can raise
        // both AllGradingKeys and HasGradingKeys.
        this.AllGradingKeys = new ObservableCollection<GradingKeyViewModel>(_gradingKeys.Select(gradingKey => _requestScopeFactory.CreateGradingKey(_course, gradingKey)));
    }
    #endregion

    public bool HasGradingKeys { get { return _gradingKeys.Count > 0; } }

    public ObservableCollection<GradingKeyViewModel> AllGradingKeys
    {
        get { return _allGradingKeys; }
        set
        {
            SetProperty(ref _allGradingKeys, value);
            // HasGradingKeys depends on the list loaded just before, so it is raised together with
            // the collection.
            OnPropertyChanged(nameof(HasGradingKeys));
        }
    }

    #region Commands
    public RelayCommand AddGradingKeyCommand
    {
        // Created on first access and reused afterwards.
        get { return _addGradingKeyCommand ??= new RelayCommand(AddGradingKeyCommandExecute); }
    }

    async void AddGradingKeyCommandExecute()
    {
        AddGradingKeyViewModel viewModel = _requestScopeFactory.CreateAddGradingKey(_course, _dataService.GetGradingSystem(_course));
        // The dialog uses the given template, its confirm label and save command come from the new
        // view model, and Cancel has no command.
        await _contentDialogService.ShowAsync(viewModel, Resources.AddGradingKey, "AddGradingKeyTemplate", viewModel.ConfirmDialogLabel, viewModel.SavePointsKeyCommand, Resources.Cancel, null);
    }
    #endregion
}
