using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// The "RescheduleAppointmentTemplate" dialog content: new date, times and room of one lesson or
/// appointment.
/// </summary>
public partial class RescheduleAppointmentControl : UserControl
{
    public RescheduleAppointmentControl()
    {
        InitializeComponent();
    }
}
