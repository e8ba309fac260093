using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// One row of a grading key: a grade and the least share of the maximum that earns it.
/// Minimum is kept in percent of the maximum points (0 - 100), which is also the stored form;
/// Points shows it in the unit the key is entered in (percent, or points of MaximumPoints).
/// </summary>
public class PointGradeViewModel : ObservableObject
{
    private readonly AddGradingKeyViewModel _parent;
    private double _minimum;

    public PointGradeViewModel(AddGradingKeyViewModel parent, int grade, string displayGrade, bool isLast)
    {
        _parent = parent;
        GradeValue = grade;
        Grade = displayGrade;
        IsLast = isLast;
    }

    /// <summary>
    /// The grade as the grading system stores it.
    /// </summary>
    public int GradeValue { get; }

    public string Grade { get; }

    /// <summary>
    /// The worst grade always starts at 0 and can't be changed.
    /// </summary>
    public bool IsLast { get; }

    public double Minimum
    {
        get => _minimum;
        set
        {
            if (SetProperty(ref _minimum, value))
            {
                OnPropertyChanged(nameof(Points));
                _parent.OnPointGradeChanged();
            }
        }
    }

    public double? Points
    {
        get => _parent.UsePercent
            ? _minimum
            : System.Math.Round(_minimum * _parent.MaximumPoints.GetValueOrDefault() / 100d, 2);
        set
        {
            var points = value ?? 0;
            if (_parent.UsePercent)
            {
                Minimum = points;
            }
            else if (_parent.MaximumPoints.GetValueOrDefault() > 0)
            {
                Minimum = points * 100d / _parent.MaximumPoints.GetValueOrDefault();
            }
        }
    }

    public double MaxPoints => _parent.UsePercent ? 100 : _parent.MaximumPoints.GetValueOrDefault();

    public string PointsLabel => _parent.UsePercent ? Resources.Percent : Resources.Points;

    public bool IsEditable => _parent.CanChangeLimits && !IsLast;

    /// <summary>
    /// Called by the key when UsePercent, MaximumPoints or the edit rights change.
    /// </summary>
    internal void Refresh()
    {
        OnPropertyChanged(nameof(Points));
        OnPropertyChanged(nameof(MaxPoints));
        OnPropertyChanged(nameof(PointsLabel));
        OnPropertyChanged(nameof(IsEditable));
    }
}
