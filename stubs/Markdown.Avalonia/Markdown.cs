// Stand-in for Markdown.Avalonia's Markdown engine: parses Markdown with Markdig and builds Avalonia controls
// (CTextBlock headings and paragraphs with bold/italic/code/link inlines, lists, quotes, code blocks).
// Links run HyperlinkCommand with the link's URL (or open it with the system launcher when no command is set).
using System.Linq;
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Media;
using ColorTextBlock.Avalonia;
using Markdig;
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using MdInline = Markdig.Syntax.Inlines.Inline;
using UiInline = Avalonia.Controls.Documents.Inline;

namespace Markdown.Avalonia
{
    public class Markdown : AvaloniaObject
    {
        public static readonly StyledProperty<ICommand> HyperlinkCommandProperty =
            AvaloniaProperty.Register<Markdown, ICommand>(nameof(HyperlinkCommand));

        private static readonly FontFamily Monospace = new FontFamily("Cascadia Mono, Consolas, DejaVu Sans Mono, Liberation Mono, monospace");
        private static readonly IBrush CodeBackground = new SolidColorBrush(Color.FromArgb(0x30, 0x80, 0x80, 0x80));
        private static readonly IBrush RuleBrush = new SolidColorBrush(Color.FromArgb(0x80, 0x80, 0x80, 0x80));

        public ICommand HyperlinkCommand
        {
            get => GetValue(HyperlinkCommandProperty);
            set => SetValue(HyperlinkCommandProperty, value);
        }

        internal Control Transform(string markdown)
        {
            var document = Markdig.Markdown.Parse(markdown ?? string.Empty);
            var panel = NewBlockPanel();
            panel.Margin = new Thickness(0, 0, 0, 8);
            AddBlocks(panel, document);
            return panel;
        }

        private static StackPanel NewBlockPanel() => new StackPanel { Orientation = Orientation.Vertical, Spacing = 8 };

        private void AddBlocks(Panel panel, ContainerBlock container)
        {
            foreach (var block in container)
            {
                var control = BuildBlock(block);
                if (control != null)
                    panel.Children.Add(control);
            }
        }

        private Control BuildBlock(Block block)
        {
            switch (block)
            {
                case HeadingBlock heading:
                    var head = NewTextBlock("Heading" + heading.Level, heading.Inline);
                    head.Margin = new Thickness(0, heading.Level <= 2 ? 8 : 4, 0, 0);
                    return head;
                case ParagraphBlock paragraph:
                    return NewTextBlock("Paragraph", paragraph.Inline);
                case ListBlock list:
                    return BuildList(list);
                case QuoteBlock quote:
                    var quotePanel = NewBlockPanel();
                    AddBlocks(quotePanel, quote);
                    return new Border
                    {
                        BorderBrush = RuleBrush,
                        BorderThickness = new Thickness(4, 0, 0, 0),
                        Padding = new Thickness(8, 0, 0, 0),
                        Child = quotePanel,
                    };
                case CodeBlock code:  // fenced and indented code
                    var codeText = new TextBlock
                    {
                        Text = LinesOf(code),
                        FontFamily = Monospace,
                        TextWrapping = TextWrapping.NoWrap,
                    };
                    codeText.Classes.Add("CodeBlock");
                    return new Border
                    {
                        Background = CodeBackground,
                        Padding = new Thickness(8),
                        CornerRadius = new CornerRadius(4),
                        Child = new ScrollViewer
                        {
                            HorizontalScrollBarVisibility = global::Avalonia.Controls.Primitives.ScrollBarVisibility.Auto,
                            VerticalScrollBarVisibility = global::Avalonia.Controls.Primitives.ScrollBarVisibility.Disabled,
                            Content = codeText,
                        },
                    };
                case ThematicBreakBlock:
                    return new Border { Height = 1, Background = RuleBrush, Margin = new Thickness(0, 4) };
                case LinkReferenceDefinitionGroup:
                    return null;
                case ContainerBlock other:
                    var otherPanel = NewBlockPanel();
                    AddBlocks(otherPanel, other);
                    return otherPanel;
                case LeafBlock leaf when leaf.Inline != null:
                    return NewTextBlock("Paragraph", leaf.Inline);
                case LeafBlock leaf:
                    var text = LinesOf(leaf);
                    return string.IsNullOrWhiteSpace(text) ? null : new CTextBlock { Text = text, TextWrapping = TextWrapping.Wrap };
                default:
                    return null;
            }
        }

        private Control BuildList(ListBlock list)
        {
            var grid = new Grid { ColumnDefinitions = new ColumnDefinitions("Auto,*") };
            int number = 1;
            if (list.IsOrdered && int.TryParse(list.OrderedStart, out var start))
                number = start;
            foreach (var item in list.OfType<ListItemBlock>())
            {
                grid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
                int row = grid.RowDefinitions.Count - 1;
                var marker = new TextBlock
                {
                    Text = list.IsOrdered ? number++ + (list.OrderedDelimiter == ')' ? ")" : ".") : "•",
                    Margin = new Thickness(8, 0, 6, 0),
                    HorizontalAlignment = HorizontalAlignment.Right,
                };
                marker.Classes.Add("ListMarker");
                Grid.SetRow(marker, row);
                var content = NewBlockPanel();
                content.Spacing = 4;
                content.Margin = new Thickness(0, 0, 0, 4);
                AddBlocks(content, item);
                Grid.SetRow(content, row);
                Grid.SetColumn(content, 1);
                grid.Children.Add(marker);
                grid.Children.Add(content);
            }
            return grid;
        }

        private static string LinesOf(LeafBlock block) => block.Lines.ToString().TrimEnd('\n', '\r');

        private CTextBlock NewTextBlock(string cssClass, ContainerInline inlines)
        {
            var textBlock = new CTextBlock { TextWrapping = TextWrapping.Wrap };
            textBlock.Classes.Add(cssClass);
            if (inlines != null)
                AddInlines(textBlock.Inlines, inlines);
            return textBlock;
        }

        private void AddInlines(InlineCollection target, ContainerInline container)
        {
            foreach (var inline in container)
            {
                var converted = BuildInline(inline);
                if (converted != null)
                    target.Add(converted);
            }
        }

        private UiInline BuildInline(MdInline inline)
        {
            switch (inline)
            {
                case LiteralInline literal:
                    return new Run(literal.Content.ToString());
                case CodeInline code:
                    return new Run(code.Content) { FontFamily = Monospace, Background = CodeBackground };
                case LineBreakInline lineBreak:
                    return lineBreak.IsHard ? new LineBreak() : new Run(" ");
                case HtmlEntityInline entity:
                    return new Run(entity.Transcoded.ToString());
                case AutolinkInline autolink:
                    var mail = autolink.IsEmail && !autolink.Url.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase);
                    return BuildLink(mail ? "mailto:" + autolink.Url : autolink.Url, new Run(autolink.Url));
                case LinkInline link when link.IsImage:
                    // Images are not loaded; their alternative text is shown instead.
                    var alt = new Span();
                    AddInlines(alt.Inlines, link);
                    return alt;
                case LinkInline link:
                    var linkText = new Span();
                    AddInlines(linkText.Inlines, link);
                    return BuildLink(link.GetDynamicUrl?.Invoke() ?? link.Url, linkText);
                case EmphasisInline emphasis:
                    Span span = emphasis.DelimiterCount >= 2 ? new Bold() : new Italic();
                    AddInlines(span.Inlines, emphasis);
                    return span;
                case HtmlInline:
                    return null;  // raw HTML tags are not rendered
                case ContainerInline other:
                    var otherSpan = new Span();
                    AddInlines(otherSpan.Inlines, other);
                    return otherSpan;
                default:
                    return null;
            }
        }

        // A link is a HyperlinkButton inside the text; clicking runs HyperlinkCommand with the URL.
        private UiInline BuildLink(string url, UiInline content)
        {
            var text = new TextBlock { TextDecorations = TextDecorations.Underline };
            text.Inlines.Add(content);
            var button = new HyperlinkButton { Content = text, Padding = new Thickness(0), BorderThickness = new Thickness(0), MinHeight = 0, Cursor = new Cursor(StandardCursorType.Hand) };
            button.Classes.Add("Hyperlink");
            ToolTip.SetTip(button, url);
            button.Click += (_, _) => OpenLink(button, url);
            return new InlineUIContainer(button) { BaselineAlignment = BaselineAlignment.Bottom };
        }

        private void OpenLink(Control source, string url)
        {
            var command = HyperlinkCommand;
            if (command != null)
            {
                if (command.CanExecute(url))
                    command.Execute(url);
                return;
            }
            if (Uri.TryCreate(url, UriKind.Absolute, out var uri))
                TopLevel.GetTopLevel(source)?.Launcher.LaunchUriAsync(uri);
        }
    }
}
