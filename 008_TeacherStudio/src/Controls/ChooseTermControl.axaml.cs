using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// Dialog "ChooseTermTemplate": the terms of a course, one to choose.
/// </summary>
public partial class ChooseTermControl : UserControl
{
    public ChooseTermControl()
    {
        InitializeComponent();
    }
}
