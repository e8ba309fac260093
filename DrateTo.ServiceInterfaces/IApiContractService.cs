namespace DrateTo.ServiceInterfaces
{
    public interface IApiContractService
    {
        /// <summary>
        /// Name of the text encoding for files the program writes and reads.
        /// </summary>
        string GetSupportedEncoding();
    }
}
