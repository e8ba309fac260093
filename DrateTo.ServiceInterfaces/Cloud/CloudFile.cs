using System;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// A file in a cloud drive or on a WebDAV server. Id is whatever the provider needs to fetch the
    /// file again (a drive file id, or the full WebDAV url).
    /// </summary>
    public class CloudFile
    {
        public CloudFile(string name, string id, DateTime lastModifiedUtcDateTime, ulong size = 0)
        {
            Name = name;
            Id = id;
            LastModifiedUtcDateTime = lastModifiedUtcDateTime;
            Size = size;
        }

        public string Name { get; }
        public string Id { get; }
        public DateTime LastModifiedUtcDateTime { get; }
        public ulong Size { get; }
    }
}
