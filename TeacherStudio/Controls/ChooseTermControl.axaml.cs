using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// The term list of the choose-term dialog ("ChooseTermTemplate") over ChooseTermViewModel; the
/// dialog's confirm button runs its ConfirmCommand.
/// </summary>
public partial class ChooseTermControl : UserControl
{
    public ChooseTermControl()
    {
        InitializeComponent();
    }
}
