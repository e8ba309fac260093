using System;
using System.IO;
using System.Threading.Tasks;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using TeacherStudio.Views;
using Xunit;

namespace TeacherStudio.Tests;

public class DataLayerTests
{
    [AvaloniaFact]
    public async Task StartCreatesTheDatabaseAndACommandIsReadBackAfterReopening()
    {
        var dataService = IoC.GetService<IDataService>();
        var initialized = new TaskCompletionSource();
        dataService.Initialized += (_, _) => initialized.TrySetResult();

        new MainWindow().Show();
        await WaitFor(initialized.Task);
        Assert.True(File.Exists(dataService.DBPath));

        await IoC.GetService<ICommandService>().AddCourse("Physics 7b", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        await dataService.CloseConnection();
        await dataService.InitConnection((_, _) => Task.CompletedTask);

        Assert.Contains(dataService.GetCourses(false, false), course => course.title == "Physics 7b");
    }

    private static async Task WaitFor(Task task)
    {
        var timeout = DateTime.Now.AddSeconds(20);
        while (!task.IsCompleted && DateTime.Now < timeout)
        {
            Dispatcher.UIThread.RunJobs();
            await Task.Delay(20);
        }
        await task;
    }
}
