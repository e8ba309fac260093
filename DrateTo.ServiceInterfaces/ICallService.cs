/*
 * Places a phone call to a number, passing a name along.
 */
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface ICallService
    {
        Task Call(string name, string number);
    }
}
