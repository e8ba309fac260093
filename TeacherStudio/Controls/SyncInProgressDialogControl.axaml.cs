/*
 * Avalonia user control whose constructor builds its contents from the paired XAML markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
#nullable enable
namespace TeacherStudio.Controls;

public partial class SyncInProgressDialogControl : UserControl
{
    public SyncInProgressDialogControl()
    {
        // Without this call, the control shows none of its XAML-defined content.
        InitializeComponent();
    }
}
