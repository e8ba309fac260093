/*
 * Exposes the seating plan zoom factor, which is kept only in the settings service, together with
 * two commands that step it by 0.1 within the range 0.5 to 3. After each step, both commands
 * re-check whether they can run and SeatingPlanScaleFactor raises a change, so the view rescales
 * and the buttons enable or disable at the limits.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public class LessonDetailSeatingPlanViewModel : ObservableObject
{
    private ITeacherStudioSettingsService _settingsService;
    private RelayCommand _increaseSeatingPlanZoomFactorCommand;
    private RelayCommand _decreaseSeatingPlanZoomFactorCommand;

    public LessonDetailSeatingPlanViewModel(ITeacherStudioSettingsService settingsService)
    {
        _settingsService = settingsService;
    }

    public float SeatingPlanZoomFactor
    {
        get => _settingsService.SeatingPlanAttendanceZoomFactor;
        set
        {
            // An equal value is ignored, so bindings that write back the current value raise no
            // notification.
            if (_settingsService.SeatingPlanAttendanceZoomFactor == value)
            {
                return;
            }

            _settingsService.SeatingPlanAttendanceZoomFactor = value;
            OnPropertyChanged(nameof(SeatingPlanZoomFactor));
        }
    }

    public RelayCommand IncreaseSeatingPlanZoomFactorCommand => _increaseSeatingPlanZoomFactorCommand ?? (_increaseSeatingPlanZoomFactorCommand = new RelayCommand(IncreaseSeatingPlanZoomFactorCommandExecute, CanIncreaseSeatingPlanZoomFactorCommand));

    private bool CanIncreaseSeatingPlanZoomFactorCommand()
    {
        // The upper limit here matches the clamp in the execute method below, so the command
        // disables once the factor reaches 3.
        return _settingsService.SeatingPlanAttendanceZoomFactor < 3;
    }

    private void IncreaseSeatingPlanZoomFactorCommandExecute()
    {
        // Stepping past the limit is clamped. For example, 2.95 + 0.1 gives 3.05, which becomes 3,
        // and CanIncrease then returns false.
        _settingsService.SeatingPlanAttendanceZoomFactor = Math.Min(3, _settingsService.SeatingPlanAttendanceZoomFactor + 0.1f);
        UpdateZoomControls();
    }
    
    public RelayCommand DecreaseSeatingPlanZoomFactorCommand => _decreaseSeatingPlanZoomFactorCommand ?? (_decreaseSeatingPlanZoomFactorCommand = new RelayCommand(DecreaseSeatingPlanZoomFactorCommandExecute, CanDecreaseSeatingPlanZoomFactorCommand));

    private bool CanDecreaseSeatingPlanZoomFactorCommand()
    {
        return _settingsService.SeatingPlanAttendanceZoomFactor > 0.5;
    }

    private void DecreaseSeatingPlanZoomFactorCommandExecute()
    {
        // For example, 0.55 - 0.1 gives 0.45, which is raised to 0.5, and CanDecrease then returns
        // false.
        _settingsService.SeatingPlanAttendanceZoomFactor = Math.Max(0.5f, _settingsService.SeatingPlanAttendanceZoomFactor - 0.1f);
        UpdateZoomControls();
    }

    private void UpdateZoomControls()
    {
        IncreaseSeatingPlanZoomFactorCommand.NotifyCanExecuteChanged();
        DecreaseSeatingPlanZoomFactorCommand.NotifyCanExecuteChanged();
        OnPropertyChanged(nameof(SeatingPlanScaleFactor));
    }

    /// <summary>
    /// Holds the same stored value widened to double. Its change is raised only from
    /// UpdateZoomControls.
    /// </summary>
    public double SeatingPlanScaleFactor => _settingsService.SeatingPlanAttendanceZoomFactor;
}
