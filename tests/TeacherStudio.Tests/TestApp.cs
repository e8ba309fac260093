using System;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Automation.Peers;
using Avalonia.Automation.Provider;
using Avalonia.Controls;
using Avalonia.Threading;
using Avalonia.VisualTree;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ServiceInterfaces;
using TeacherStudio.Views;
using TeacherStudio.Views.Controls;

namespace TeacherStudio.Tests;

/// <summary>
/// Shows the program's MainWindow once (as the start does) and waits until the database is open;
/// the "What's new?" the first start of a version shows is closed once, as a user would.
/// </summary>
public static class TestApp
{
    private static MainWindow window;
    private static readonly TaskCompletionSource initialized = new();
    private static bool showsWhatsNew;

    public static async Task<MainWindow> StartAsync()
    {
        if (window == null)
        {
            IoC.GetService<IDataService>().Initialized += (_, _) => initialized.TrySetResult();
            showsWhatsNew = IoC.GetService<ITeacherStudioSettingsService>().SeenUpdateHistoryVersion != IoC.GetService<IApplicationInfoService>().GetApplicationVersion();
            window = new MainWindow();
            window.Show();
        }
        await WaitFor(initialized.Task);
        if (showsWhatsNew)
        {
            showsWhatsNew = false;
            await CloseWhatsNew();
        }
        return window;
    }

    /// <summary>Presses "Close" on the start's update history once it shows.</summary>
    private static async Task CloseWhatsNew()
    {
        AvaloniaContentDialog WhatsNew() => window.GetVisualDescendants().OfType<AvaloniaContentDialog>().FirstOrDefault(dialog => dialog.Template == "UpdateHistoryTemplate");
        Button close = null;
        await WaitUntil(() => (close = WhatsNew()?.GetVisualDescendants().OfType<Button>().FirstOrDefault(button => button.Classes.Contains("accent"))) is { IsEffectivelyEnabled: true });
        ControlAutomationPeer.CreatePeerForElement(close ?? throw new TimeoutException("the start showed no update history")).GetProvider<IInvokeProvider>().Invoke();
        await WaitUntil(() => WhatsNew() == null);
    }

    /// <summary>Pumps the UI thread until the task ends (at most 20 seconds).</summary>
    public static async Task WaitFor(Task task)
    {
        await WaitUntil(() => task.IsCompleted);
        await task;
    }

    /// <summary>Pumps the UI thread until the condition holds; fails after 20 seconds.</summary>
    public static async Task WaitUntil(Func<bool> condition)
    {
        var timeout = DateTime.Now.AddSeconds(20);
        while (!condition() && DateTime.Now < timeout)
        {
            Dispatcher.UIThread.RunJobs();
            await Task.Delay(20);
        }
        Xunit.Assert.True(condition(), "timed out waiting");
    }
}
