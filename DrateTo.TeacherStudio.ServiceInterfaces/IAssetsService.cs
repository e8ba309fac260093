using System.Collections.Generic;
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.ServiceInterfaces
{
    /// <summary>
    /// Reads the data files that ship with the program, by their path inside it (e.g. Data/about.md).
    /// </summary>
    public interface IAssetsService
    {
        Task<List<string>> ReadLinesFromFileAsync(string path);
        Task<string> ReadTextFromFileAsync(string path);
    }
}
