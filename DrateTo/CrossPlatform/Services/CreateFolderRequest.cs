/*
 * Request body holding a name and an always-present, empty folder object.
 */
namespace DrateTo.CrossPlatform.Services;

public class Folder
{
}

public class CreateFolderRequest
{
    public string name { get; set; }
    public Folder folder { get; set; } = new Folder();
}
