/*
 * Offers the grades of one grading system as selectable entries and forwards the picked grade to
 * an IGradeChooser. Init stores the settings and drops any list already built. Grades builds the
 * list lazily and marks the current grade. SetGrade updates the selection marks, raises a change
 * of Grade and then calls the chooser, if it is still alive.
 */
namespace DrateTo.TeacherStudio.ViewModels;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DrateTo.TeacherStudio.Models;
using CommunityToolkit.Mvvm.ComponentModel;

/// <summary>
/// The grades of a grading system to pick one from (best first; with a "-" entry first when the
/// grade may be cleared). The chosen grade goes to the IGradeChooser.
/// </summary>
public class ChooseGradeViewModel : ObservableObject
{
    readonly IRequestScopeFactory _requestScopeFactory;

    /// <summary>
    /// Held weakly, so this view model does not keep the chooser alive. If the chooser has been
    /// collected, SetGrade still updates the local selection but calls nobody.
    /// </summary>
    WeakReference<IGradeChooser> _gradeChooser;
    GradingSystemEnum _gradingSystem;
    int? _grade;
    bool _allowNulling;
    string _isSelectedColor;
    List<GradeToChooseViewModel> _grades;

    public ChooseGradeViewModel(IRequestScopeFactory requestScopeFactory)
    {
        _requestScopeFactory = requestScopeFactory;
    }

    public void Init(IGradeChooser gradeChooser, GradingSystemEnum gradingSystem, int? grade, bool allowNulling, string isSelectedColor)
    {
        _gradeChooser = new WeakReference<IGradeChooser>(gradeChooser);
        _gradingSystem = gradingSystem;
        _grade = grade;
        _allowNulling = allowNulling;
        _isSelectedColor = isSelectedColor;
        // Cleared so that the next read of Grades rebuilds the list for the new system and grade.
        _grades = null;
    }

    public GradingSystemEnum GradingSystem => _gradingSystem;

    public int? Grade => _grade;

    public List<GradeToChooseViewModel> Grades => _grades ??= CreateGrades();

    List<GradeToChooseViewModel> CreateGrades()
    {
        var grades = new List<GradeToChooseViewModel>();
        // The null entry is added before the system's grades, so clearing the grade is the first
        // option.
        if (_allowNulling)
        {
            grades.Add(_requestScopeFactory.CreateGradeToChoose(this, _gradingSystem, null, _isSelectedColor));
        }
        grades.AddRange(_gradingSystem.GetGrades().Select(grade => _requestScopeFactory.CreateGradeToChoose(this, _gradingSystem, grade, _isSelectedColor)));
        foreach (var grade in grades)
        {
            // Only entries equal to the current grade are marked. With _grade null, only the null
            // entry is marked, and only if nulling is allowed.
            grade.IsSelected = grade.Grade == _grade;
        }
        return grades;
    }

    public async Task SetGrade(int? grade)
    {
        _grade = grade;
        // If Grades was never read, there are no entries to update; a later build marks them from
        // _grade.
        if (_grades != null)
        {
            foreach (var gradeToChoose in _grades)
            {
                gradeToChoose.IsSelected = gradeToChoose.Grade == grade;
            }
        }
        OnPropertyChanged(nameof(Grade));

        // The chooser is called after the local state and the change notification.
        if (_gradeChooser.TryGetTarget(out var gradeChooser))
        {
            await gradeChooser.SetGrade(grade);
        }
    }
}
