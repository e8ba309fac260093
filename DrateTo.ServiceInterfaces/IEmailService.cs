using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface IEmailService
    {
        Task Send(string mailAddress);
        Task Send(string to, string subject);
        Task Send(string subject, string content, params IStorageFileWrapper[] files);
        /// <summary>
        /// Opens one mail to all the addresses, in bcc.
        /// </summary>
        Task Send(string[] mailAddresses);
    }
}
