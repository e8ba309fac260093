/*
 * Turns Markdown text into HTML.
 */
namespace DrateTo.ServiceInterfaces
{
    public interface IMarkdownService
    {
        string ConvertToHtml(string markdown);
    }
}
