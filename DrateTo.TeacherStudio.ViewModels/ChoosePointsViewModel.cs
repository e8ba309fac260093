/*
 * Collects a points value for a criterion graded with a grading key and hands it to an
 * IGradeChooser. MaxPoints prefers the criterion's own maximum over the key's and falls back to 0.
 * AcceptPointsCommand passes Points on, then closes the dialog through the dialog service.
 */
namespace DrateTo.TeacherStudio.ViewModels;

using System;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

/// <summary>
/// Points entry for a criterion graded with a grading key: between 0 and the key's (or the
/// criterion's) maximum points. AcceptPointsCommand hands the points to the IGradeChooser and
/// closes the dialog.
/// </summary>
public class ChoosePointsViewModel : ObservableObject
{
    readonly IContentDialogService _contentDialogService;

    /// <summary>
    /// Held weakly so that the dialog does not keep the chooser alive. When the chooser is gone,
    /// accepting neither sets the points nor closes the dialog.
    /// </summary>
    WeakReference<IGradeChooser> _gradeChooser;
    GradingCriteria _gradingCriteria;
    GradingKey _gradingKey;
    float? _points;

    public ChoosePointsViewModel(IContentDialogService contentDialogService)
    {
        _contentDialogService = contentDialogService;
    }

    public void Init(IGradeChooser gradeChooser, GradingCriteria gradingCriteria, GradingKey gradingKey, float? points)
    {
        _gradeChooser = new WeakReference<IGradeChooser>(gradeChooser);
        _gradingCriteria = gradingCriteria;
        _gradingKey = gradingKey;
        _points = points;
    }

    public GradingKey GradingKey => _gradingKey;

    public float MinPoints => 0;

    /// <summary>
    /// For example, a criterion maximum of null with a key maximum of 20 gives 20; with both null,
    /// or no key at all, the result is 0.
    /// </summary>
    public float MaxPoints => _gradingCriteria.gradingKeyMaxPoints ?? _gradingKey?.maxPoints ?? 0;

    public float? Points
    {
        get => _points;
        // Points may be null, and null is handed on as it is.
        set => SetProperty(ref _points, value);
    }

    RelayCommand _acceptPointsCommand;
    public RelayCommand AcceptPointsCommand => _acceptPointsCommand ??= new RelayCommand(AcceptPointsCommandExecute);

    async void AcceptPointsCommandExecute()
    {
        if (_gradeChooser.TryGetTarget(out var gradeChooser))
        {
            await gradeChooser.SetPoints(_points);
            // Closes the dialog only after SetPoints completes.
            _contentDialogService.Cancel(false);
        }
    }
}
