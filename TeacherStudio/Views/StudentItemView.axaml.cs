/*
 * Code-behind for a student item view that only loads its markup.
 */
using Avalonia.Controls;

namespace TeacherStudio.Views;

public partial class StudentItemView : UserControl
{
	public StudentItemView()
	{
		InitializeComponent();
	}
}
