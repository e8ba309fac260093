using System;
using System.IO;
using System.Threading.Tasks;
using Avalonia.Headless.XUnit;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using Xunit;

namespace TeacherStudio.Tests;

public class DataLayerTests
{
    [AvaloniaFact]
    public async Task StartCreatesTheDatabaseAndACommandIsReadBackAfterReopening()
    {
        var dataService = IoC.GetService<IDataService>();
        await TestApp.StartAsync();
        Assert.True(File.Exists(dataService.DBPath));

        await IoC.GetService<ICommandService>().AddCourse("Physics 7b", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        await dataService.CloseConnection();
        await dataService.InitConnection((_, _) => Task.CompletedTask);

        Assert.Contains(dataService.GetCourses(false, false), course => course.title == "Physics 7b");
    }
}
