/*
 * Hands files, HTML or both to sharing; the title, description and web link are optional and
 * default to empty strings.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DrateTo.ServiceInterfaces
{
    public interface IShareFileService
    {
        /// <summary>
        /// ShareFile can be awaited, but the HTML variants return void, so callers cannot wait for
        /// them to finish.
        /// </summary>
        Task ShareFile(IStorageFileWrapper storageFile, string title = "", string description = "");
        void ShareFilesAndHtml(List<IStorageFileWrapper> storageFiles, string html, string title="", string description="", string webLink="");
        void ShareHtml(string html, string title="", string description="", string webLink = "");
    }
}
