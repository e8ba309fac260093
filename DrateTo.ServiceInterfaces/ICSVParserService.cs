using System.Collections.Generic;
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Reads CSV text whose first line names the columns.
    /// </summary>
    public interface ICSVParserService
    {
        char Delimiter { get; set; }
        /// <summary>
        /// Gives one dictionary per data line, from column name to value.
        /// </summary>
        Task<List<Dictionary<string, string>>> Parse(string csv);
    }
}
