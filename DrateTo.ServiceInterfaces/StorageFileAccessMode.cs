/*
 * Whether a file is opened for reading only or for both reading and writing.
 */
namespace DrateTo.ServiceInterfaces
{
    public enum StorageFileAccessMode
    {
        Read,
        ReadWrite
    }
}
