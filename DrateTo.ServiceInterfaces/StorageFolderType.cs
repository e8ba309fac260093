/*
 * Selects which app storage area a file belongs to: local or temporary.
 */
namespace DrateTo.ServiceInterfaces
{
    public enum StorageFolderType
    {
        Local,
        Temporary
    }
}
