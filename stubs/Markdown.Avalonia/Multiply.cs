// Stand-in for Markdown.Avalonia's Extensions.Multiply markup extension: {mde:Multiply ResourceKey, Factor}
// gives the numeric resource ResourceKey multiplied by Factor.
using System.Collections.Generic;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.XamlIl.Runtime;

namespace Markdown.Avalonia.Extensions
{
    public class Multiply : MarkupExtension
    {
        private readonly string _resourceKey;
        private readonly double _factor;

        public Multiply(string resourceKey, double factor)
        {
            _resourceKey = resourceKey;
            _factor = factor;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return System.Convert.ToDouble(FindResource(serviceProvider)) * _factor;
        }

        // Looks in the enclosing XAML objects first (innermost first), then in the application.
        private object FindResource(IServiceProvider serviceProvider)
        {
            var app = Application.Current;
            var theme = app?.ActualThemeVariant;
            if (serviceProvider?.GetService(typeof(IAvaloniaXamlIlParentStackProvider)) is IAvaloniaXamlIlParentStackProvider stack)
            {
                foreach (var parent in stack.Parents)
                {
                    if (parent is IResourceNode node && node.TryGetResource(_resourceKey, theme, out var value))
                        return value;
                }
            }
            if (app != null && app.TryGetResource(_resourceKey, theme, out var appValue))
                return appValue;
            throw new KeyNotFoundException($"Multiply: resource '{_resourceKey}' not found.");
        }
    }
}
