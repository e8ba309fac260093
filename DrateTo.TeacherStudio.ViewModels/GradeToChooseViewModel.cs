/*
 * Backs one selectable grade in a grade-picker dialog. After construction, Init must run to supply
 * the parent picker, the grading system, the grade value and the colour used when selected. Until
 * then, the command and DisplayGrade have nothing to work with. Executing ChooseGradeCommand hands
 * this item's grade to the parent's SetGrade, waits for it, and then closes the dialog through the
 * content dialog service. A null grade is a valid choice and is shown as "-".
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.ViewModels;

public class GradeToChooseViewModel: ObservableObject
{
  private readonly IContentDialogService _contentDialogService;
  private readonly IPlatformService _platformService;
  private readonly IDispatcherService _dispatcherService;

  private int? _grade;
  private GradingSystemEnum _gradingSystem;
  /// <summary>
  /// Held weakly so this item does not keep the parent picker alive; if the parent has been
  /// collected, choosing does nothing.
  /// </summary>
  private WeakReference<ChooseGradeViewModel> _parent;
  private bool _isSelected;
  private string _isSelectedColor;

  public GradeToChooseViewModel(IContentDialogService contentDialogService,
                                IPlatformService platformService,
                                IDispatcherService dispatcherService)
  {
    _platformService = platformService;
    _dispatcherService = dispatcherService;
    _contentDialogService = contentDialogService;

  }

  /// <summary>
  /// Must be called before ChooseGradeCommand executes, because the command dereferences _parent.
  /// </summary>
  public void Init(ChooseGradeViewModel parent,
                   GradingSystemEnum gradingSystem,
                   int? grade,
                   string isSelectedColor)
  {
    _parent = new WeakReference<ChooseGradeViewModel>(parent);
    _gradingSystem = gradingSystem;
    _grade = grade;
    _isSelectedColor = isSelectedColor;
  }

  public int? Grade
  {
    get
    {
      return _grade;
    }
  }

  public string DisplayGrade
  {
    get
    {
      // A null grade bypasses the grading system and is shown as "-".
      if (_grade == null)
      {
        return "-";
      }
      return _gradingSystem.GetDisplayValue(_grade);
    }
  }

  public bool IsSelected
  {
    get => _isSelected;
    set => SetProperty(ref _isSelected, value);
  }

  public string GradeColor
  {
    get
    {
      // Uses the colour passed to Init while selected, otherwise a fixed colour string.
      if (_isSelected)
      {
        return _isSelectedColor;
      }
      return "#FF5C5B58";
    }
  }

  #region Relaycommands
  private RelayCommand _chooseGradeCommand;
  public RelayCommand ChooseGradeCommand => _chooseGradeCommand ?? (_chooseGradeCommand = new RelayCommand(ChooseGradeCommandExecute));

  private async void ChooseGradeCommandExecute()
  {
    // SetGrade is awaited before Cancel(false), so the dialog closes only after the parent has
    // taken the grade; if the parent is gone, neither happens.
    if (_parent.TryGetTarget(out var parent))
    {
      await parent.SetGrade(_grade);
      _contentDialogService.Cancel(false);
    }
  }
  #endregion
}
