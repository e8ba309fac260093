using System;

namespace DrateTo.Common.Exceptions;

/// <summary>
/// Data could not be decrypted; the inner exception tells why.
/// </summary>
public class DecryptionException : Exception
{
    public DecryptionException(Exception innerException) : base(innerException.Message, innerException)
    {
    }
}
