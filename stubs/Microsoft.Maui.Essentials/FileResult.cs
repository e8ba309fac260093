// Stand-in for Microsoft.Maui.Essentials' FileResult (Microsoft.Maui.Storage): a file on disk by its full path.
namespace Microsoft.Maui.Storage;

public class FileResult
{
    public FileResult(string fullPath)
    {
        if (string.IsNullOrEmpty(fullPath))
            throw new ArgumentNullException(nameof(fullPath));
        FullPath = fullPath;
    }

    public string FullPath { get; }

    /// <summary>Opens the file for reading; the caller disposes the stream.</summary>
    public Task<Stream> OpenReadAsync()
        => Task.FromResult<Stream>(new FileStream(FullPath, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, useAsync: true));
}
