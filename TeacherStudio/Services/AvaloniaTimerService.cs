using System;
using Avalonia.Threading;
using DrateTo.ServiceInterfaces;

namespace TeacherStudio.Services;

/// <summary>
/// Hands out timers that tick on the Avalonia UI thread.
/// </summary>
public class AvaloniaTimerService : ITimerService
{
    public IDispatcherTimer CreateDispatcherTimer()
    {
        return new AvaloniaDispatcherTimer();
    }
}

/// <summary>
/// Wraps Avalonia's DispatcherTimer; Tick passes the wrapper as sender and null as the argument.
/// </summary>
public class AvaloniaDispatcherTimer : IDispatcherTimer
{
    private readonly DispatcherTimer _timer = new();

    public AvaloniaDispatcherTimer()
    {
        _timer.Tick += (_, _) => Tick?.Invoke(this, null!);
    }

    public TimeSpan Interval
    {
        get => _timer.Interval;
        set => _timer.Interval = value;
    }

    public event EventHandler<object>? Tick;

    public void Start()
    {
        _timer.Start();
    }

    public void Stop()
    {
        _timer.Stop();
    }
}
