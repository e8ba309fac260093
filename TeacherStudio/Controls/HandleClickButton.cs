using System;
using Avalonia.Controls;
using Avalonia.Input;

namespace TeacherStudio.Controls;

/// <summary>
/// A button whose taps are handled here, so a Tapped handler of a parent (e.g. a seat that opens
/// on tap) does not also run when the button is clicked.
/// </summary>
public class HandleClickButton : Button
{
    protected override Type StyleKeyOverride => typeof(Button);

    public HandleClickButton()
    {
        AddHandler(TappedEvent, (_, e) => e.Handled = true);
        AddHandler(DoubleTappedEvent, (_, e) => e.Handled = true);
    }
}
