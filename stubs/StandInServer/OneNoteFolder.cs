// Stand-in for a OneNote account's notebooks: the data folder's onenote/<notebook>/<section>/<page>.html files
// (folders are notebooks and sections, each .html file is a page whose title is its file name). Ids are the
// relative paths with '~' between the parts, e.g. "Biology~Cells~Mitosis".
namespace StandInServer;

public class OneNoteFolder
{
    private readonly string _folder;

    public OneNoteFolder(string folder)
    {
        _folder = folder;
        Directory.CreateDirectory(folder);
    }

    public IEnumerable<string> Notebooks() => Directory.GetDirectories(_folder).OrderBy(path => path).Select(Id);

    public IEnumerable<string> Sections(string notebookId) =>
        Directory.Exists(PathOf(notebookId)) ? Directory.GetDirectories(PathOf(notebookId)).OrderBy(path => path).Select(Id) : null;

    public IEnumerable<string> Pages(string sectionId) =>
        Directory.Exists(PathOf(sectionId)) ? Directory.GetFiles(PathOf(sectionId), "*.html").OrderBy(path => path).Select(Id) : null;

    public IEnumerable<string> AllPages() =>
        Directory.GetFiles(_folder, "*.html", SearchOption.AllDirectories).OrderBy(path => path).Select(Id);

    /// <summary>The page's markup, inside html tags as OneNote answers; null when there is no such page.</summary>
    public string PageContent(string pageId)
    {
        var path = PathOf(pageId) + ".html";
        if (!File.Exists(path)) return null;
        var html = File.ReadAllText(path);
        return html.Contains("<html", StringComparison.OrdinalIgnoreCase) ? html : $"<html><head><title>{Name(pageId)}</title></head><body>{html}</body></html>";
    }

    public bool PageExists(string pageId) => File.Exists(PathOf(pageId) + ".html");

    public static string Name(string id) => id.Split('~').Last();

    private string Id(string path) =>
        Path.GetRelativePath(_folder, path.EndsWith(".html") ? path[..^5] : path).Replace(Path.DirectorySeparatorChar, '~');

    private string PathOf(string id) =>
        id.Split('~').Any(part => part is "" or "." or ".." || part.Contains('/')) ? Path.Combine(_folder, "\0invalid") : Path.Combine(new[] { _folder }.Concat(id.Split('~')).ToArray());
}
