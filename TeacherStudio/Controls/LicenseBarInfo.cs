using System;
using Avalonia.Controls;
using Avalonia.Data;
using TeacherStudio.Converters;

namespace TeacherStudio.Controls;

/// <summary>
/// The licence note of the navigation bar (data context MainViewModel): a button that offers the
/// unlimited courses while they aren't bought and opens the licensing page. The bar itself hides
/// the whole control when it is narrow.
/// </summary>
public class LicenseBarInfo : ContentControl
{
    protected override Type StyleKeyOverride => typeof(ContentControl);

    public LicenseBarInfo()
    {
        var button = new IconTextButton
        {
            Text = Translations.Instance["BuyUnlimitedCourses"],
            Background = Avalonia.Media.Brushes.Transparent
        };
        button.Bind(IconTextButton.IconProperty, button.GetResourceObservable("ShopIcon"));
        button.Bind(ForegroundProperty, button.GetResourceObservable("NavigationBarFg", value => value is Avalonia.Media.Color color ? new Avalonia.Media.SolidColorBrush(color) : value));
        button.Bind(Button.CommandProperty, new Binding("BuyUnlimitedCoursesCommand"));
        button.Bind(IsVisibleProperty, new Binding("IsBuyUnlimitedCoursesVisible"));
        Content = button;
    }
}
