using System;
using System.Threading.Tasks;
using Avalonia.Threading;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ServiceInterfaces;
using TeacherStudio.Views;

namespace TeacherStudio.Tests;

/// <summary>
/// Shows the program's MainWindow once (as the start does) and waits until the database is open.
/// </summary>
public static class TestApp
{
    private static MainWindow window;
    private static readonly TaskCompletionSource initialized = new();

    public static async Task<MainWindow> StartAsync()
    {
        if (window == null)
        {
            IoC.GetService<IDataService>().Initialized += (_, _) => initialized.TrySetResult();
            window = new MainWindow();
            window.Show();
        }
        await WaitFor(initialized.Task);
        return window;
    }

    /// <summary>Pumps the UI thread until the task ends (at most 20 seconds).</summary>
    public static async Task WaitFor(Task task)
    {
        await WaitUntil(() => task.IsCompleted);
        await task;
    }

    /// <summary>Pumps the UI thread until the condition holds (at most 20 seconds).</summary>
    public static async Task WaitUntil(Func<bool> condition)
    {
        var timeout = DateTime.Now.AddSeconds(20);
        while (!condition() && DateTime.Now < timeout)
        {
            Dispatcher.UIThread.RunJobs();
            await Task.Delay(20);
        }
    }
}
