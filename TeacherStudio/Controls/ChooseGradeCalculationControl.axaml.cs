/*
 * User control that sets its layout root's data context to the options settings of the settings
 * view model resolved through IoC.
 */
using Avalonia.Controls;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Controls;

public partial class ChooseGradeCalculationControl : UserControl
{
    public ChooseGradeCalculationControl()
    {
        InitializeComponent();

        LayoutRoot.DataContext = IoC.GetService<SettingsViewModel>().OptionsSettings;
    }
}
