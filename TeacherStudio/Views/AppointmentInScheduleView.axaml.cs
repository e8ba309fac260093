/*
 * Code-behind for a bordered schedule entry that, when tapped, runs the show command of its bound
 * appointment view model.
 */
using System.CodeDom.Compiler;
using DrateTo.TeacherStudio.ViewModels;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Input;

namespace TeacherStudio.Views;

public partial class AppointmentInScheduleView : Border
{
    public AppointmentInScheduleView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Null when DataContext is unset or holds another type.
    /// </summary>
    private AppointmentViewModel? Appointment => DataContext as AppointmentViewModel;

    private void AppointmentControl_OnTapped(object? sender, TappedEventArgs e)
    {
        // A tap with no AppointmentViewModel bound throws NullReferenceException.
        Appointment!.ShowAppointmentCommand.Execute(null);
    }
}
