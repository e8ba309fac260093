/*
 * Holds the state of a dialog that adds a grade on a chosen date under one grading criteria of a
 * course. Init stores the course and criteria, sets the date to today and loads the grading key
 * choices. Choosing a key that has a grading key copies that key's maximum points. Saving sends
 * the title, date, key id, maximum points and weight to the command service and then broadcasts
 * RecalculateGradesMessage.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public class AddGradeAtDateDialogViewModel(
    IDataService dataService,
    IRequestScopeFactory requestScopeFactory,
    ICommandService commandService)
    : ObservableRecipient
{
    private readonly ICommandService _commandService = commandService;
    private readonly IDataService _dataService = dataService;

    private readonly IRequestScopeFactory _requestScopeFactory = requestScopeFactory;

    private Course _course;

    private GradingCriteria _gradingCriteria;

    private RelayCommand _saveNewGradeCommand;

    private DateTime _selectedDate;

    private int _maxPoints;
    /// <summary>
    /// The weight starts at 1 when the user leaves it alone.
    /// </summary>
    private int _weight = 1;
    private GradingKeySelectionViewModel _selectedGradingKey;
    private string _title;
    private ObservableCollection<GradingKeySelectionViewModel> _gradingKeys;

    public void Init(Course course, GradingCriteria gradingCriteria)
    {
        _course = course;
        _gradingCriteria = gradingCriteria;
        _selectedDate = DateTime.Today;
        // WatermarkTitle and the save command read the fields set here, so Init must run before
        // either is used.
        LoadGradingKeys();
    }

    public DateTime SelectedDate
    {
        get => _selectedDate;
        set => SetProperty(ref _selectedDate, value);
    }

    public int? Weight
    {
        get => _weight;
        set
        {
            if (!value.HasValue) value = 0;
            // A null weight becomes 0 and the value is then clamped to 0..100, so 150 is stored as
            // 100 and -5 as 0.
            value = Math.Clamp(value.Value, 0, 100);
            SetProperty(ref _weight, value.Value);
        }
    }

    public string Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    public string WatermarkTitle => string.Format(Resources.NewGradeName, _gradingCriteria.title);

    public int? MaxPoints
    {
        get => _maxPoints;
        set
        {
            if (!value.HasValue) value = 0;
            // Null and negative values become 0.
            value = Math.Max(value.Value, 0);
            SetProperty(ref _maxPoints, value.Value);
        }
    }

    public ObservableCollection<GradingKeySelectionViewModel> GradingKeys
    {
        get => _gradingKeys;
        set => SetProperty(ref _gradingKeys, value);
    }

    public GradingKeySelectionViewModel SelectedGradingKey
    {
        get => _selectedGradingKey;
        set
        {
            SetProperty(ref _selectedGradingKey, value);
            // When the selection carries no grading key, MaxPoints keeps its current value. A key
            // whose maxPoints is null sets MaxPoints to 0.
            if (_selectedGradingKey.GradingKey != null) MaxPoints = _selectedGradingKey.GradingKey.maxPoints.GetValueOrDefault();
        }
    }

    private ObservableCollection<GradingKeySelectionViewModel> LoadGradingKeys()
    {
        // Keys are sorted by name and each one is wrapped in a selection view model.
        var keys = new ObservableCollection<GradingKeySelectionViewModel>(_dataService.GetGradingKeys(_course)
            .OrderBy(gradingKey => gradingKey.name)
            .Select(gradingKey => _requestScopeFactory.CreateGradingKeySelection(gradingKey)).ToList());
        // An entry built from null goes in front of the sorted keys, and the next line selects it,
        // so the dialog opens with that entry chosen.
        keys.Insert(0, _requestScopeFactory.CreateGradingKeySelection(null));
        GradingKeys = keys;
        SelectedGradingKey = GradingKeys.First();
        return GradingKeys;
    }

    public RelayCommand SaveNewGradeCommand =>
        _saveNewGradeCommand ??= new RelayCommand(SaveNewGradeCommandExecute);

    private async void SaveNewGradeCommandExecute()
    {
        // An empty title falls back to the criteria title formatted into the localized new-grade
        // text.
        var title = string.IsNullOrEmpty(_title) ? WatermarkTitle : _title;

        GradingKey? prepGradingKey =
            SelectedGradingKey != null && !SelectedGradingKey.IsDummy ? SelectedGradingKey.GradingKey : null;
        await _commandService.AddNewGradeAtDate(_gradingCriteria.id, title, _course.id, _selectedDate,
            prepGradingKey != null ? prepGradingKey.id : -1, _maxPoints, _weight);
        // After the save completes, listeners are told to recompute grades.
        Messenger.Send(new RecalculateGradesMessage());
    }
}
