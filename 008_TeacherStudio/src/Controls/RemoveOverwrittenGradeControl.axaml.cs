using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// Dialog "RemoveOverwrittenGradeTemplate": asks before the pedagogic grade is dropped and the grade calculated again.
/// </summary>
public partial class RemoveOverwrittenGradeControl : UserControl
{
    public RemoveOverwrittenGradeControl()
    {
        InitializeComponent();
    }
}
