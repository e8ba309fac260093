// Stand-in for Markdown.Avalonia's MarkdownScrollViewer: shows the Markdown string, rendered by its Engine,
// inside a ScrollViewer.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using Avalonia.Styling;
using ColorTextBlock.Avalonia;

namespace Markdown.Avalonia
{
    public class MarkdownScrollViewer : Decorator
    {
        public static readonly StyledProperty<string> MarkdownProperty =
            AvaloniaProperty.Register<MarkdownScrollViewer, string>(nameof(Markdown));

        public static readonly StyledProperty<Markdown> EngineProperty =
            AvaloniaProperty.Register<MarkdownScrollViewer, Markdown>(nameof(Engine));

        private readonly ScrollViewer _scrollViewer;

        public MarkdownScrollViewer()
        {
            // Default look of headings. Added first, so styles that callers add to Styles later win over it.
            Styles.Add(HeadingStyle(1, 28));
            Styles.Add(HeadingStyle(2, 22));
            Styles.Add(HeadingStyle(3, 18));
            Styles.Add(HeadingStyle(4, 16));
            Styles.Add(HeadingStyle(5, 14));
            Styles.Add(HeadingStyle(6, 14));

            _scrollViewer = new ScrollViewer
            {
                HorizontalScrollBarVisibility = global::Avalonia.Controls.Primitives.ScrollBarVisibility.Disabled,
                VerticalScrollBarVisibility = global::Avalonia.Controls.Primitives.ScrollBarVisibility.Auto,
            };
            Child = _scrollViewer;
            Engine = new Markdown();
        }

        public string Markdown
        {
            get => GetValue(MarkdownProperty);
            set => SetValue(MarkdownProperty, value);
        }

        public Markdown Engine
        {
            get => GetValue(EngineProperty);
            set => SetValue(EngineProperty, value);
        }

        protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
        {
            base.OnPropertyChanged(change);
            if (change.Property == MarkdownProperty || change.Property == EngineProperty)
                Render();
        }

        private void Render()
        {
            if (_scrollViewer == null)
                return;
            var engine = Engine ?? new Markdown();
            _scrollViewer.Content = engine.Transform(Markdown ?? string.Empty);
        }

        private static Style HeadingStyle(int level, double fontSize)
        {
            return new Style(x => x.OfType<CTextBlock>().Class("Heading" + level))
            {
                Setters =
                {
                    new Setter(TextBlock.FontSizeProperty, fontSize),
                    new Setter(TextBlock.FontWeightProperty, FontWeight.Bold),
                },
            };
        }
    }
}
