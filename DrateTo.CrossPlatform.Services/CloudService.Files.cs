using DrateTo.ServiceInterfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DrateTo.CrossPlatform.Services
{
    /// <summary>
    /// The file listing and the JSON field names of a file entry differ per drive API, so the drive
    /// services override these. The calendar and notebook services built on the same base keep no
    /// files.
    /// </summary>
    public partial class CloudService
    {
        public virtual Task<List<CloudFile>> GetFiles(string parentFolder, string fileExtension, string filePrefix = "")
        {
            throw new NotSupportedException($"{GetType().Name} keeps no files.");
        }

        protected virtual string GetNamePropertyName()
        {
            throw new NotSupportedException($"{GetType().Name} keeps no files.");
        }

        protected virtual string GetSizePropertyName()
        {
            throw new NotSupportedException($"{GetType().Name} keeps no files.");
        }

        protected virtual string GetModifiedDateTimePropertyName()
        {
            throw new NotSupportedException($"{GetType().Name} keeps no files.");
        }
    }
}
