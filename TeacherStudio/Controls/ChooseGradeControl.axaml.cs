/*
 * Code-behind for a user control that, once loaded, moves keyboard focus to its points box when
 * bound to a grade view model that uses a grading key.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Input;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Controls;

public partial class ChooseGradeControl : UserControl
{
    public ChooseGradeControl()
    {
        InitializeComponent();
    }

    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);
        
        // Any other data context, or no grading key, leaves focus unchanged.
        if (DataContext is StudentInCourseAppointmentGradeViewModel viewModel 
            && viewModel.UseGradingKey)
        {
            PointsNumberBox.Focus();
        }
    }

    private void NumericUpDown_KeyDown(object sender, KeyEventArgs e)
    {

    }

    private void NumericUpDown_ValueChanged(object sender, NumericUpDownValueChangedEventArgs e)
    {

    }
}
