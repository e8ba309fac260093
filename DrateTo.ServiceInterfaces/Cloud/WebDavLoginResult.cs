namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Outcome of a WebDAV login; ErrorMessage is empty on success.
    /// </summary>
    public class WebDavLoginResult
    {
        public WebDavLoginResult(bool isSuccessfull, string errorMessage)
        {
            IsSuccessfull = isSuccessfull;
            ErrorMessage = errorMessage;
        }

        public bool IsSuccessfull { get; }
        public string ErrorMessage { get; }
    }
}
