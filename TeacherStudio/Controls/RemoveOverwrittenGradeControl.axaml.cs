using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// Content of "RemoveOverwrittenGradeTemplate": drops a student's overwritten grade so that it is
/// calculated again.
/// </summary>
public partial class RemoveOverwrittenGradeControl : UserControl
{
    public RemoveOverwrittenGradeControl()
    {
        InitializeComponent();
    }
}
