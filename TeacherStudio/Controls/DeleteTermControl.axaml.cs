using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// The question of the delete-term dialog ("DeleteTermTemplate") over DeleteTermViewModel.
/// </summary>
public partial class DeleteTermControl : UserControl
{
    public DeleteTermControl()
    {
        InitializeComponent();
    }
}
