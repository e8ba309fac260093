using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface IMapService
    {
        /// <summary>
        /// Shows the location in the map program.
        /// </summary>
        Task Search(string location);
    }
}
