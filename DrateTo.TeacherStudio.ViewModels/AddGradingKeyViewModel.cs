using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Dialog content ("AddGradingKeyTemplate") for a new grading key of a course: a name, the maximum
/// points, whether the limits are entered in percent, and one lower limit per grade of the course's
/// grading system. EditGradingKeyViewModel reuses it for an existing key.
/// The limits are stored as ';'-separated minimums in percent of the maximum points (invariant
/// culture), one per grade in the order of the grading system's grades, best first.
/// </summary>
public class AddGradingKeyViewModel : ObservableRecipient
{
    private Course _course = null!;
    private GradingSystemEnum _gradingSystem;
    private string _name = string.Empty;
    private int? _maximumPoints;
    private bool _usePercent;
    private RelayCommand? _savePointsKeyCommand;

    public AddGradingKeyViewModel(IDataService dataService, ICommandService commandService)
    {
        DataService = dataService;
        CommandService = commandService;
    }

    protected IDataService DataService { get; }

    protected ICommandService CommandService { get; }

    /// <summary>
    /// Fills one row per grade of the grading system, with limits spread evenly from 100 % down
    /// to 0 % for the worst grade.
    /// </summary>
    public void Init(Course course, GradingSystemEnum gradingSystem)
    {
        _course = course;
        _gradingSystem = gradingSystem;

        var grades = gradingSystem.GetGrades();
        PointGrades = new ObservableCollection<PointGradeViewModel>(
            grades.Select((grade, index) =>
                new PointGradeViewModel(this, grade, gradingSystem.GetDisplayValue(grade), index == grades.Count - 1)
                {
                    Minimum = System.Math.Round(100d * (grades.Count - 1 - index) / grades.Count, 1)
                }));
        OnPropertyChanged(nameof(PointGrades));
        OnPropertyChanged(nameof(IsValid));
    }

    #region Properties

    public virtual string ConfirmDialogLabel => Resources.Add;

    /// <summary>
    /// Whether percent or points may be chosen.
    /// </summary>
    public virtual bool CanChangeKind => true;

    public virtual bool CanChangePoints => true;

    public virtual bool CanChangeLimits => true;

    public bool CanUsePercent => CanChangeKind;

    public bool CanEditMaximumPoints => CanChangePoints;

    public ObservableCollection<PointGradeViewModel> PointGrades { get; private set; } = new();

    public string Name
    {
        get => _name;
        set => SetProperty(ref _name, value);
    }

    public int? MaximumPoints
    {
        get => _maximumPoints;
        set
        {
            if (SetProperty(ref _maximumPoints, value))
            {
                RefreshPointGrades();
            }
        }
    }

    public bool UsePercent
    {
        get => _usePercent;
        set
        {
            if (SetProperty(ref _usePercent, value))
            {
                // The edit rights of a stored key follow the kind.
                OnPropertyChanged(nameof(CanEditMaximumPoints));
                RefreshPointGrades();
            }
        }
    }

    /// <summary>
    /// The limits fall from grade to grade, stay within 0 - 100 % and end at 0 for the worst
    /// grade; points need a maximum above 0.
    /// </summary>
    public bool IsValid
    {
        get
        {
            if (PointGrades.Count == 0 || !MaximumPoints.HasValue) return false;
            if (!UsePercent && MaximumPoints <= 0) return false;
            if (PointGrades[0].Minimum > 100 || PointGrades[^1].Minimum != 0) return false;
            for (var i = 1; i < PointGrades.Count; i++)
            {
                if (PointGrades[i].Minimum >= PointGrades[i - 1].Minimum) return false;
            }

            return true;
        }
    }

    protected string Limits =>
        string.Join(";", PointGrades.Select(pointGrade => pointGrade.Minimum.ToString(CultureInfo.InvariantCulture)));

    #endregion

    #region Commands

    public RelayCommand SavePointsKeyCommand =>
        _savePointsKeyCommand ??= new RelayCommand(SavePointsKeyCommandExecute, () => IsValid);

    protected virtual async void SavePointsKeyCommandExecute()
    {
        await CommandService.AddGradingKey(_course.id, DataService.GetGradingSystemId(_course), Name, Limits,
            MaximumPoints.GetValueOrDefault(), UsePercent, GradingKeyType.Points);

        Messenger.Send(new GradingKeysChangedMessage());
    }

    #endregion

    internal void OnPointGradeChanged()
    {
        OnPropertyChanged(nameof(IsValid));
        _savePointsKeyCommand?.NotifyCanExecuteChanged();
    }

    private void RefreshPointGrades()
    {
        foreach (var pointGrade in PointGrades)
        {
            pointGrade.Refresh();
        }

        OnPointGradeChanged();
    }
}
