/*
 * Avalonia user control whose constructor only loads its layout from the matching markup.
 */
using Avalonia.Controls;

namespace TeacherStudio.Views;

public partial class CheckListsAttendancesView : UserControl
{
    public CheckListsAttendancesView()
    {
        InitializeComponent();
    }
}
