// Stand-in for ColorTextBlock.Avalonia's CTextBlock: the text block that Markdown.Avalonia renders
// headings and paragraphs into, so styles can select it as ctxt|CTextBlock with classes such as Heading1.
using Avalonia.Controls;

namespace ColorTextBlock.Avalonia
{
    // Its own type keeps its own style key, so "ctxt|CTextBlock" selectors match it.
    public class CTextBlock : TextBlock
    {
    }
}
