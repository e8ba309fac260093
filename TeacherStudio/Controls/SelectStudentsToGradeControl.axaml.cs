/*
 * Avalonia user control whose constructor just loads its markup layout.
 */
using Avalonia.Controls;

namespace TeacherStudio.Controls;

public partial class SelectStudentsToGradeControl : UserControl
{
    public SelectStudentsToGradeControl()
    {
        // Builds the controls declared in the matching .axaml markup.
        InitializeComponent();
    }
}
