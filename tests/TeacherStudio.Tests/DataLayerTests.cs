/*
 * Checks the data layer against the SQLite file on disk. Starting the test app creates the
 * database. A course added through the command service is still read back after the connection is
 * closed and reopened. Repairing puts the watermark text into an empty first name. Encrypting
 * changes what the file stores while the data service still returns the clear value.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Avalonia.Headless.XUnit;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;
using SQLite;
using Xunit;

namespace TeacherStudio.Tests;

public class DataLayerTests
{
    [AvaloniaFact]
    public async Task StartCreatesTheDatabaseAndACommandIsReadBackAfterReopening()
    {
        var dataService = IoC.GetService<IDataService>();
        await TestApp.StartAsync();
        // The file check comes only after StartAsync has been awaited, so it covers creating the
        // database at start.
        Assert.True(File.Exists(dataService.DBPath));

        await IoC.GetService<ICommandService>().AddCourse("Physics 7b", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        await dataService.CloseConnection();
        // The callback does nothing, so the read below goes through a freshly opened connection on
        // the same file.
        await dataService.InitConnection((_, _) => Task.CompletedTask);

        Assert.Contains(dataService.GetCourses(false, false), course => course.title == "Physics 7b");
    }

    [AvaloniaFact]
    public async Task RepairingTheDatabaseGivesAStudentWithoutFirstNameThePlaceholder()
    {
        await TestApp.StartAsync();
        var commands = IoC.GetService<ICommandService>();
        var course = await commands.AddCourse("Repair 5a", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var student = await commands.AddNewStudentToCourse("", "Curie", course);

        await commands.FixDatabase();

        // The student was saved with an empty first name, which the repair replaces with the
        // watermark resource text.
        Assert.Equal(Resources.FirstNameWatermark, IoC.GetService<IDataService>().GetStudent(student.id).firstName);
    }

    [AvaloniaFact]
    public async Task EncryptingTheDatabaseHidesTheFieldsInTheFileAndDecryptingRestoresThem()
    {
        await TestApp.StartAsync();
        var dataService = IoC.GetService<IDataService>();
        var commands = IoC.GetService<ICommandService>();
        var course = await commands.AddCourse("Secret 9c", "#FF1E90FF", GradingSystemEnum.Germany1To6);
        var student = await commands.AddNewStudentToCourse("Ada", "Lovelace", course);
        string StoredFirstName()
        {
            // This separate plain SQLite connection reads the raw stored column and bypasses the
            // data service.
            using var file = new SQLiteConnection(dataService.DBPath);
            return file.ExecuteScalar<string>("SELECT firstName FROM Student WHERE id = ?", student.id);
        }

        await dataService.EncryptDatabase();
        Assert.NotEqual("Ada", StoredFirstName());
        // The file holds something other than "Ada" while GetStudent still returns "Ada".
        Assert.Equal("Ada", dataService.GetStudent(student.id).firstName);

        await dataService.DecryptDatabase();
        Assert.Equal("Ada", StoredFirstName());
    }
}
