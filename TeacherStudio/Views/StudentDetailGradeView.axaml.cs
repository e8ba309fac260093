/*
 * Avalonia user control whose visual content comes from its paired markup file.
 */
using Avalonia.Controls;

namespace TeacherStudio.Views;

public partial class StudentDetailGradeView : UserControl
{
	public StudentDetailGradeView()
	{
		// Builds the controls declared in the markup; without this the view stays empty.
		InitializeComponent();
	}
}
