/*
 * Avalonia control that, when its root element is tapped, runs the show command of the appointment
 * view model set as its data context.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Markup.Xaml;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views;

public partial class LessonInCourseView : UserControl
{
    public LessonInCourseView()
    {
        InitializeComponent();
    }

    private AppointmentViewModel Appointment => DataContext as AppointmentViewModel;

    private void LayoutRoot_OnTapped(object sender, TappedEventArgs e)
    {
        // Needs DataContext to be an AppointmentViewModel; the command gets no parameter.
        Appointment.ShowAppointmentCommand.Execute(null);
    }
}
