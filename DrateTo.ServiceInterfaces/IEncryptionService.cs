/*
 * Offers byte and string forms of encryption and decryption, plus hashing with a matching check.
 */
namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Password based encryption and salted hashes.
    /// </summary>
    public interface IEncryptionService
    {
        /// <summary>
        /// Decrypt needs the same password that Encrypt used for the data.
        /// </summary>
        byte[] Encrypt(string password, byte[] data);
        string Encrypt(string password, string data);
        byte[] Decrypt(string password, byte[] data);
        string Decrypt(string password, string data);
        string GetHash(string unprotected);
        bool VerifyHash(string @protected, string verify);
    }
}
