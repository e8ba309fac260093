/*
 * Code-behind for a user control whose layout comes from its markup.
 */
using Avalonia.Controls;
namespace TeacherStudio.Controls;

public partial class UpdateHistoryDialogControl : UserControl
{
    public UpdateHistoryDialogControl()
    {
        InitializeComponent(true);
    }
}
