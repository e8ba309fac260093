using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// Dialog "RescheduleAppointmentTemplate": the new day, times and room of an appointment.
/// </summary>
public partial class RescheduleAppointmentControl : UserControl
{
    public RescheduleAppointmentControl()
    {
        InitializeComponent();
    }
}
