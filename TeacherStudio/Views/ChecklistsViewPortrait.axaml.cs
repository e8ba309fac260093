/*
 * Avalonia user control code-behind whose constructor only loads the paired markup layout.
 */
using Avalonia.Controls;

namespace TeacherStudio.Views;

public partial class ChecklistsViewPortrait : UserControl
{
	public ChecklistsViewPortrait () => InitializeComponent();
}
