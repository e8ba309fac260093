/*
 * Shows and edits one student's grade for one grading criterion within a course. Init looks up the
 * membership, grading system, grading key, appointment, attendance and grading record through
 * IDataService; every property assumes Init has run. Display grades are recomputed on each read
 * from the cumulative calculation and the current settings. The commands write through
 * ICommandService, then raise change notifications, and the grade commands also broadcast
 * "GradeChanged" through the messenger. For overwriting, ChooseOverwriteGrade builds a picker that
 * calls back SetGrade with this instance as its chooser, and SetGrade then runs
 * ConfirmOverwriteGradeCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;
using Microsoft.Extensions.Logging;

namespace DrateTo.TeacherStudio.ViewModels;

public class GradeViewModel : ObservableRecipient, IGradeChooser
{
  private readonly IDataService _dataService;
  private readonly INavigationService _navigationService;
  private readonly IContentDialogService _contentDialogService;
  private readonly IFlyoutService _flyoutService;
  private readonly ITeacherStudioSettingsService _settingsService;
  private readonly IRequestScopeFactory _requestScopeFactory;
  private readonly Models.Factories.IModelFactory _modelFactory;
  private readonly ICommandService _commandService;

  private Course _course;
  private Student _student;
  private GradingCriteria _gradingCriteria;
  /// <summary>
  /// Holds the attendance-level record when an appointment and attendance exist; otherwise it holds
  /// the course-membership record.
  /// </summary>
  private GradingRecord _gradingRecord;
  private GradingKey _gradingKey;
  private Appointment _appointment;
  private Attendance _attendance;
  private CourseMembership _courseMembership;
  private GradingSystemEnum _gradingSystem;
  /// <summary>
  /// Holds the pending or stored overwrite; null means no overwrite.
  /// </summary>
  private int? _overwriteGrade;
  private string _editRemark;

  public GradeViewModel(IDataService dataService,
                        INavigationService navigationService,
                        IFlyoutService flyoutService,
                        IContentDialogService contentDialogService,
                        ITeacherStudioSettingsService settingsService,
                        IRequestScopeFactory requestScopeFactory,
                        Models.Factories.IModelFactory modelFactory,
                        ICommandService commandService)
  {
    _dataService = dataService;
    _navigationService = navigationService;
    _contentDialogService = contentDialogService;
    _flyoutService = flyoutService;
    _settingsService = settingsService;
    _requestScopeFactory = requestScopeFactory;
    _modelFactory = modelFactory;
    _commandService = commandService;
  }

  public void Init(Course course, Student student, GradingCriteria gradingCriteria)
  {
    _course = course;
    _student = student;
    _gradingCriteria = gradingCriteria;

    // The membership must be loaded first, because the membership-level record lookup below
    // depends on it.
    _courseMembership = _dataService.GetCourseMembership(_course, _student);

    _gradingSystem = _gradingCriteria.gradingsystemFK.GetGradingSystem();
    _gradingKey = _dataService.GetGradingKey(gradingCriteria);

    _appointment = _dataService.GetAppointment(_course, _student, _gradingCriteria);
    if (_appointment != null)
    {
      _attendance = _dataService.GetAttendance(_course, _student, _appointment, true);
      if (_attendance != null)
      {
        _gradingRecord = _dataService.GetGradingRecord(_gradingCriteria, _attendance);
      }
    }

    // The membership-level record's grade, when present, is the stored overwrite and becomes the
    // initial overwrite value.
    var courseMembershipGradingRecord = _dataService.GetGradingRecord(_gradingCriteria, _courseMembership);
    if (courseMembershipGradingRecord != null)
    {
      if (courseMembershipGradingRecord.grade.HasValue)
      {
        _overwriteGrade = courseMembershipGradingRecord.grade.Value;
      }
    }

    // Falls back to the membership record when no appointment, attendance or attendance record was
    // found; this field can still be null afterwards.
    if (_gradingRecord == null)
    {
      _gradingRecord = courseMembershipGradingRecord;
    }
  }

  public Student Student => _student;

  public string EditRemark
  {
    get => _editRemark;
    set => SetProperty(ref _editRemark, value);
  }

  public bool IsCategoryGrade => _gradingCriteria.isCategory;

  public GradingSystemEnum GradingSystem => _gradingSystem;

  /// <summary>
  /// True whenever an appointment was found, whether or not a grade value exists.
  /// </summary>
  public bool HasBeenGraded => _appointment != null;

  public string TestWeight => $"w: {_gradingCriteria.weight}";

  public string TestGrade => $"grade: {_gradingRecord?.grade?.ToString() ?? "-"}";

  public int OverwriteGrade
  {
    get
    {
      // -1 stands for no overwrite. The setter takes a plain int, so clearing goes through
      // SetGrade(null) or the remove command.
      return _overwriteGrade ?? -1;
    }

    set
    {
      _overwriteGrade = value;
      OnPropertyChanged(nameof(OverwriteGrade));
      OnPropertyChanged(nameof(DisplayOverwriteGrade));
      // Refreshes the confirm command's can-execute state so bound buttons re-evaluate.
      ConfirmOverwriteGradeCommand.NotifyCanExecuteChanged();
    }
  }

  public ChooseGradeViewModel ChooseOverwriteGrade
  {
    get
    {
      // Each read creates a new picker, passing this instance as its chooser along with the
      // current overwrite and the course colour.
      return _requestScopeFactory.CreateChooseGrade(this, GradingSystem, _overwriteGrade, true, _course.courseColor);
    }
  }

  public bool IsOverwritten
  {
    get
    {
      // Reads the stored membership record on each call instead of _overwriteGrade, so it reflects
      // what was saved rather than a pending choice.
      var gradingRecord = _dataService.GetGradingRecord(_gradingCriteria, _courseMembership);
      if (gradingRecord != null)
      {
        return gradingRecord.grade.HasValue;
      }
      return false;
    }
  }

  public Uri RemarksImage
  {
    get
    {
      // If a record was loaded, only its remark decides the icon; otherwise the membership record
      // is looked up again at read time.
      if (_gradingRecord != null)
      {
        if (!string.IsNullOrEmpty(_gradingRecord.remark))
        {
          return new Uri("ms-appx:///Assets/Remarks.png", UriKind.Absolute);
        }
      }
      else
      {
        var gradingRecord = _dataService.GetGradingRecord(_gradingCriteria, _courseMembership);
        if (gradingRecord != null)
        {
          if (!string.IsNullOrEmpty(gradingRecord.remark))
          {
            return new Uri("ms-appx:///Assets/Remarks.png", UriKind.Absolute);
          }
        }
      }
      return new Uri("ms-appx:///Assets/NoRemarks.png", UriKind.Absolute);
    }
  }

  public string DisplayOverwriteGrade
  {
    get
    {
      return _gradingSystem.GetDisplayValue(_overwriteGrade);
    }
  }

  public string DisplayGrade
  {
    get
    {
      // Settings are read on every call, so a changed calculation or rounding setting shows at the
      // next change notification.
      var gradeCalculationBehavior = (GradeCalculationBehavior) _settingsService.GradeCalculationBehavior;
      RoundingBehavior roundingBehavior = _settingsService.GetRoundingBehavior();
      var grade = _gradingSystem.GetCumulativeGrade(_courseMembership, _gradingCriteria, true, _dataService, gradeCalculationBehavior, roundingBehavior, _gradingKey);

      // Both values are treated as "no computable grade" and shown as "-".
      if (grade == double.NegativeInfinity || grade == double.MinValue)
      {
        return "-";
      }
      return _gradingSystem.GetDisplayValue(_gradingSystem.GetRoundedGrade(grade, roundingBehavior));
    }
  }

  public string DisplayRealGrade
  {
    get
    {
      var gradeCalculationBehavior = (GradeCalculationBehavior) _settingsService.GradeCalculationBehavior;
      RoundingBehavior roundingBehavior = _settingsService.GetRoundingBehavior();
      var grade = _gradingSystem.GetCumulativeGrade(_courseMembership, _gradingCriteria, true, _dataService, gradeCalculationBehavior, roundingBehavior, _gradingKey);

      if (grade == double.NegativeInfinity || grade == double.MinValue)
      {
        return string.Empty;
      }
      // Category criteria use the format tied to the calculation behaviour; others use two
      // decimals. For example, 7.456 becomes "7.46" with the current culture's decimal separator.
      var format = _gradingCriteria.isCategory ? gradeCalculationBehavior.GetGradeFormat() : "{0:0.00}";

      return string.Format(format, grade);
    }
  }

  public string DisplayGradingDate
  {
    get
    {
      if (_appointment != null)
      {
        return string.Format(Resources.GradedOn, _appointment.firstDay.ToDayStringLong());
      }
      return Resources.NotYetGraded;
    }
  }

  public List<AppointmentViewModel> Lessons
  {
    get
    {
      // Builds a fresh course view model on each read.
      var course = _requestScopeFactory.CreateCourse(_course);
      return course.AgendaAppointments.ToList();
    }
  }

  public bool IsNoLessonsFound
  {
    get
    {
      var course = _requestScopeFactory.CreateCourse(_course);
      return course == null || course.AgendaAppointments.Count == 0;
    }
  }
  public string Remarks
  {
    get
    {
      if (_gradingRecord != null)
      {
        return _gradingRecord.remark;
      }
      var gradingRecord = _dataService.GetGradingRecord(_gradingCriteria, _courseMembership);
      if (gradingRecord != null)
      {
        return gradingRecord.remark;
      }

      return string.Empty;
    }

    // Starts the update without waiting for it, so the setter returns before the write completes;
    // nothing is written when no record exists.
    set
    {
      UpdateRemarks(value);
    }
  }

  private async void UpdateRemarks(string remark)
  {
    // Without a record, there is no id to attach the remark to.
    if (_gradingRecord == null)
    {
      return;
    }

    await _commandService.ChangeGradeRemark(_gradingCriteria.id, _courseMembership.id,
                                                _gradingRecord.id, remark);
    OnPropertyChanged(nameof(Remarks));
    OnPropertyChanged(nameof(RemarksImage));
  }

  #region Relaycommands
  private RelayCommand<object> _editRemarkCommand;
  public RelayCommand<object> EditRemarkCommand => _editRemarkCommand ?? (_editRemarkCommand = new RelayCommand<object>(EditRemarkCommandExecute));
  private async Task ShowEditRemarksDialog()
  {
    await _contentDialogService.ShowAsync(this, Resources.EditRemark, "EditRemarkTemplate", Resources.Save, SaveRemarkCommand, Resources.Cancel, null);
  }

  private async void EditRemarkCommandExecute(object frameworkElement)
  {
    // Seeds the dialog's edit text from the current remark. The assignment goes to the field, so
    // no change notification is raised before the dialog opens.
    _editRemark = Remarks;
    await ShowEditRemarksDialog();
  }

  private RelayCommand _saveRemarkCommand;
  public RelayCommand SaveRemarkCommand => _saveRemarkCommand ?? (_saveRemarkCommand = new RelayCommand(SaveRemarkCommandExecute));

  /// <summary>
  /// Runs from the dialog's save button; it writes _editRemark, which the dialog content bound to
  /// this view model edits.
  /// </summary>
  private async void SaveRemarkCommandExecute()
  {
    if (_gradingRecord == null)
    {
      return;
    }

    await _commandService.ChangeGradeRemark(_gradingCriteria.id, _courseMembership.id, _gradingRecord.id, _editRemark);
    OnPropertyChanged(nameof(Remarks));
    OnPropertyChanged(nameof(RemarksImage));
  }

  private RelayCommand _confirmOverwriteGradeCommand;
  public RelayCommand ConfirmOverwriteGradeCommand => _confirmOverwriteGradeCommand ?? (_confirmOverwriteGradeCommand = new RelayCommand(ConfirmOverwriteGradeCommandExecute));

  private async void ConfirmOverwriteGradeCommandExecute()
  {
    // A chosen overwrite is stored; with none chosen, the grade is recalculated from the record
    // instead. In either case, the displays refresh afterwards.
    if (_overwriteGrade != null)
    {
      await _commandService.OverwriteGrade(_gradingCriteria.id, _courseMembership.id, _overwriteGrade, null);
    }
    else
    if (_gradingRecord != null)
    {
      await _commandService.CalculateGrade(_gradingRecord.id);
    }
    OnPropertyChanged(nameof(DisplayGrade));
    OnPropertyChanged(nameof(DisplayRealGrade));
    // voor een update van de header met course grade
    Messenger.Send(this, "GradeChanged");
  }

  private RelayCommand _confirmRemoveOverwrittenGradeCommand;
  public RelayCommand ConfirmRemoveOverwrittenGradeCommand => _confirmRemoveOverwrittenGradeCommand ?? (_confirmRemoveOverwrittenGradeCommand = new RelayCommand(ConfirmRemoveOverwrittenGradeCommandExecute));

  /// <summary>
  /// Recalculates from the stored membership record, then clears the local overwrite and refreshes
  /// every dependent display.
  /// </summary>
  private async void ConfirmRemoveOverwrittenGradeCommandExecute()
  {
    // Remove overwrite
    var gradingRecord = _dataService.GetGradingRecord(_gradingCriteria, _courseMembership);
    await _commandService.CalculateGrade(gradingRecord.id);
    _overwriteGrade = null;
    OnPropertyChanged(nameof(OverwriteGrade));
    OnPropertyChanged(nameof(DisplayOverwriteGrade));
    OnPropertyChanged(nameof(IsOverwritten));
    OnPropertyChanged(nameof(DisplayGrade));
    OnPropertyChanged(nameof(DisplayRealGrade));
    // voor een update van de header met course grade
    Messenger.Send(this, "GradeChanged");
  }
  #endregion
  /// <summary>
  /// Callback from the grade picker; null clears the overwrite. ConfirmOverwriteGradeCommandExecute
  /// is async void, so the returned task completes once the command has been started, not when its
  /// write finishes.
  /// </summary>
  public async Task SetGrade(int? grade)
  {
    if (grade != null)
    {
      _overwriteGrade = grade;
    }
    else
    {
      _overwriteGrade = null;
    }
    OnPropertyChanged(nameof(OverwriteGrade));
    ConfirmOverwriteGradeCommand.Execute(null);
  }

  /// <summary>
  /// Grade navigation has no effect in this view model.
  /// </summary>
  public void GoToNextGrade()
  {
  }

  public void GoToPreviousGrade()
  {
  }

  /// <summary>
  /// Points are not handled here; the returned task is already complete.
  /// </summary>
  public Task SetPoints(float? points)
  {
    return Task.CompletedTask;
  }
}
