namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// What to do when a file or folder to create already exists.
    /// </summary>
    public enum CreationCollisionOption
    {
        GenerateUniqueName,
        ReplaceExisting,
        FailIfExists,
        OpenIfExists
    }
}
