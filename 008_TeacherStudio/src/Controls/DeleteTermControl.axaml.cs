using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// Dialog "DeleteTermTemplate": asks before a term is deleted.
/// </summary>
public partial class DeleteTermControl : UserControl
{
    public DeleteTermControl()
    {
        InitializeComponent();
    }
}
