using System;
using Avalonia.Controls;

namespace TeacherStudio.Views;

public partial class StudentViewPortrait : UserControl
    {
    public StudentViewPortrait()
        {
        InitializeComponent();
        }
    
    // Handle DataContext change event
    protected override void OnDataContextChanged(EventArgs e)
        {
        base.OnDataContextChanged(e);
        
        // Set the display mode based on DataContext
        if (DataContext is DrateTo.TeacherStudio.ViewModels.StudentViewModel viewModel)
            {
            // Grades, index 0, is hidden without a course; index 1 must stay the Remarks tab if
            // the markup's tab order changes.
            if (!viewModel.HasCourse)
                {
                // If no course assigned to the selected student, switch to the Remarks shown.
                this.StudentTabControl.SelectedIndex = 1;
                }
            }
        }
    }
