using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// The "AcceptCancelDaysTemplate" dialog content: the days to cancel or accept again and, when
/// canceling, the reason and whether the lesson plans move on.
/// </summary>
public partial class AcceptCancelDaysControl : UserControl
{
    public AcceptCancelDaysControl()
    {
        InitializeComponent();
    }
}
