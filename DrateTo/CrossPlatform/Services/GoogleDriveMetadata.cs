using System.Collections.Generic;

namespace DrateTo.CrossPlatform.Services
{
    /// <summary>
    /// Drive v2 metadata of a file to upload.
    /// </summary>
    public class GoogleDriveFileMetadata
    {
        public string Title { get; set; }
        public List<GoogleDriveParent> Parents { get; set; }
    }

    /// <summary>
    /// Drive v2 metadata of a folder to create; MimeType is the Drive folder type.
    /// </summary>
    public class GoogleDriveFolderMetadata
    {
        public string Title { get; set; }
        public string MimeType { get; set; }
        public List<GoogleDriveParent> Parents { get; set; }
    }

    public class GoogleDriveParent
    {
        public string Id { get; set; }
    }
}
