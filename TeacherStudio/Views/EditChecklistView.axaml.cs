/*
 * Avalonia user control code-behind; construction just builds the controls declared in its markup.
 */
using Avalonia.Controls;

namespace TeacherStudio.Views;

public partial class EditChecklistView : UserControl
{
	public EditChecklistView () => InitializeComponent();
}
