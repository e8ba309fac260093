/*
 * Exposes the English resource dictionary, building it on first read and reusing the cached
 * instance after that.
 */
using System.Collections.Generic;

namespace DrateTo.TeacherStudio.Localization
{
    public partial class ResourcesInstance {
        public Dictionary<string, string> ResourcesDictionary_en
        {
            // If GetResourceDictionary_en returns null, the field stays null and the next read
            // builds it again.
            get => _resourcesDictionary_en ?? (_resourcesDictionary_en = GetResourceDictionary_en());
        }
    }
}
