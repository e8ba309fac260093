// Stand-in for CommonMark.NET's CommonMark.CommonMarkConverter (only Convert(string) is called);
// the CommonMark parsing and HTML rendering are done by Markdig.
namespace CommonMark
{
    public static class CommonMarkConverter
    {
        // CommonMark core only (no Markdig extensions), so the output is a plain CommonMark HTML fragment.
        private static readonly Markdig.MarkdownPipeline Pipeline = new Markdig.MarkdownPipelineBuilder().Build();

        public static string Convert(string source)
        {
            return Markdig.Markdown.ToHtml(source, Pipeline);
        }
    }
}
