// Stand-in for Avalonia.Controls.WebView's NativeWebView (a browser engine is not rebuilt here):
// it shows the markup it is given as text, and the address it is sent to as a line of text.
using System;
using Avalonia.Media;

namespace Avalonia.Controls;

public class NativeWebView : ContentControl
{
    protected override Type StyleKeyOverride => typeof(ContentControl);

    public void Navigate(Uri uri)
    {
        Content = new TextBlock { Text = uri.ToString(), TextWrapping = TextWrapping.Wrap };
    }

    public void NavigateToString(string html)
    {
        Content = new ScrollViewer { Content = new TextBlock { Text = html, TextWrapping = TextWrapping.Wrap } };
    }
}
