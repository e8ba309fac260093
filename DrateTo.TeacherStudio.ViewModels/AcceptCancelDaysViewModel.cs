/*
 * Drives the cancel-or-accept-days dialog. Init sets both ends of the range to the given day and
 * picks the mode, and the two date handlers keep FirstDate no later than LastDate. The confirm
 * command hands the range to the command service and then asks the schedule to reload.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Cancels (or accepts again) every lesson and appointment from FirstDate to LastDate. When
/// canceling, the lesson plans of those days can be moved on to the next lessons.
/// </summary>
public partial class AcceptCancelDaysViewModel : ObservableRecipient
{
    private readonly ICommandService _commandService;

    public AcceptCancelDaysViewModel(ICommandService commandService)
    {
        _commandService = commandService;
    }

    public void Init(DateTime initialDate, bool cancel)
    {
        // Init has to run before the dialog is shown; taking .Date drops the time of day, so the
        // range compares whole days.
        FirstDate = initialDate.Date;
        LastDate = initialDate.Date;
        IsCancel = cancel;
    }

    public bool IsCancel { get; private set; }

    public string Description => IsCancel ? Resources.CancelDaysDescription : Resources.AcceptDaysDescription;

    [ObservableProperty] private DateTime _firstDate;
    [ObservableProperty] private DateTime _lastDate;
    [ObservableProperty] private string _cancelReason = string.Empty;
    [ObservableProperty] private bool _moveLessons;

    /// <summary>
    /// Moving FirstDate past LastDate drags LastDate along: with 3–5 May, setting FirstDate to 7
    /// May gives 7–7 May. The mirror handler then finds FirstDate equal to LastDate and stops
    /// there, so the two handlers do not loop.
    /// </summary>
    partial void OnFirstDateChanged(DateTime value)
    {
        if (LastDate < value)
        {
            LastDate = value;
        }
    }

    partial void OnLastDateChanged(DateTime value)
    {
        if (FirstDate > value)
        {
            FirstDate = value;
        }
    }

    private AsyncRelayCommand? _confirmCancelDaysCommand;

    public AsyncRelayCommand ConfirmCancelDaysCommand =>
        _confirmCancelDaysCommand ??= new AsyncRelayCommand(ConfirmCancelDaysAsync);

    private async Task ConfirmCancelDaysAsync()
    {
        if (IsCancel)
        {
            await _commandService.CancelDays(FirstDate, LastDate, CancelReason);

            // Postponing starts only after CancelDays has finished, and only when MoveLessons is
            // checked; CancelReason and MoveLessons are ignored when accepting.
            if (MoveLessons)
            {
                await _commandService.PostponeLessonPlans(FirstDate, LastDate);
            }
        }
        else
        {
            await _commandService.AcceptDays(FirstDate, LastDate);
        }

        // Sent after either branch, so the schedule reloads after both canceling and accepting.
        Messenger.Send(new UpdateScheduleMessage());
    }
}
