using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace TeacherStudio.Services;

/// <summary>
/// Reads the data files shipped beside the program (e.g. Data/db_1, Data/about.md). A missing file
/// throws FileNotFoundException, which is how the schema loader finds its last script.
/// </summary>
public class AvaloniaAssetsService : IAssetsService
{
    private static string GetFullPath(string path)
    {
        return Path.Combine(AppContext.BaseDirectory, path.TrimStart('/'));
    }

    public async Task<List<string>> ReadLinesFromFileAsync(string path)
    {
        return (await File.ReadAllLinesAsync(GetFullPath(path))).ToList();
    }

    public async Task<string> ReadTextFromFileAsync(string path)
    {
        return await File.ReadAllTextAsync(GetFullPath(path));
    }
}
