using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// A page that switches its layout with its size: portrait when it is narrower than high,
/// widescreen from WidescreenWidth on, landscape otherwise. The matching SizeChangedTo... method
/// runs on the first size and whenever the layout changes.
/// </summary>
public class ResponsiveUserControl : UserControl
{
    private const double WidescreenWidth = 1280;

    private enum Layout { None, Portrait, Landscape, Widescreen }

    private Layout _layout = Layout.None;

    public double CurrentWidth { get; private set; }

    protected override void OnSizeChanged(SizeChangedEventArgs e)
    {
        base.OnSizeChanged(e);
        CurrentWidth = e.NewSize.Width;

        var layout = e.NewSize.Width < e.NewSize.Height ? Layout.Portrait
            : e.NewSize.Width >= WidescreenWidth ? Layout.Widescreen
            : Layout.Landscape;
        if (layout == _layout)
        {
            return;
        }

        _layout = layout;
        switch (layout)
        {
            case Layout.Portrait:
                SizeChangedToPortrait();
                break;
            case Layout.Widescreen:
                SizeChangedToWidescreen();
                break;
            default:
                SizeChangedToLandscape();
                break;
        }
    }

    /// <summary>
    /// True with a new T in newContent when content is not already a T; false with content
    /// itself otherwise. The new view takes its DataContext from where it is placed.
    /// </summary>
    protected bool TrySwitchToView<T>(object content, out object newContent) where T : Control, new()
    {
        if (content is T)
        {
            newContent = content;
            return false;
        }

        newContent = new T();
        return true;
    }

    protected virtual void SizeChangedToPortrait()
    {
    }

    protected virtual void SizeChangedToLandscape()
    {
    }

    protected virtual void SizeChangedToWidescreen()
    {
    }
}
