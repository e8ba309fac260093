using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// Dialog "AcceptCancelDaysTemplate": the days to cancel or accept again, and when canceling the reason and whether lesson plans move on.
/// </summary>
public partial class AcceptCancelDaysControl : UserControl
{
    public AcceptCancelDaysControl()
    {
        InitializeComponent();
    }
}
