using System.Collections.Generic;

namespace DrateTo.ServiceInterfaces
{
    public interface IHtmlParserService
    {
        /// <summary>
        /// One dictionary of attribute names and values for each tag of that name.
        /// </summary>
        List<Dictionary<string, string>> GetAllTags(string tagName, string html);
    }
}
